/*
 * Runs an options screen that shows and edits the values stored in Global.opciones and
 * Global.marcha. On screens wider than 900 pixels, Awake first enlarges a fixed set of named
 * GUITextures. Start shows the stored choices through alpha: a selected texture is drawn at 0.6
 * and the others at 0.2. Update changes the same values from whichever textures a single-finger
 * release hits, so Start and Update must use the same mapping from values to textures. Each
 * single-touch release ends with Global.Guardar(), so a change is saved on the touch that made it.
 */
using UnityEngine;

public class Opciones : MonoBehaviour

{
    
     /// <summary>
     /// Start and Update treat t1, t2 and t3 as one group bound to opciones[2] values 30, 60 and
     /// 90, and s1, s2 and s3 as a group bound to opciones[3] values 0, 1 and 2; each time, one
     /// member of a group is set to 0.6 and the other two to 0.2.
     /// </summary>
     public  GUITexture t1,t2,t3,s1,s2,s3,musica,borrar;
    /// <summary>
    /// Played through this object's AudioSource on Escape and on touch releases, but only while
    /// opciones[1] is 1.
    /// </summary>
    public AudioClip boton;
     public virtual void  Awake (){
         // Only screens wider than 900 pixels are resized; on narrower screens every texture keeps
         // the pixelInset it already had.
         if (Screen.width > 900){
             // Side length in pixels for the seven NuevaCopa and Candado textures; Partido gets
             // double this.
             float con = 64;
             Rect r;
          // pixelInset is a Rect struct, so each edit reads it into r, changes one field and
          // assigns r back; changing the returned copy alone would leave the texture as it was.
          r = GameObject.Find("NuevaCopa").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("NuevaCopa").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("NuevaCopa").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa2").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("NuevaCopa2").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa2").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("NuevaCopa2").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa3").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("NuevaCopa3").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa3").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("NuevaCopa3").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa4").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("NuevaCopa4").guiTexture.pixelInset = r;
          r = GameObject.Find("NuevaCopa4").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("NuevaCopa4").guiTexture.pixelInset = r;
          r = GameObject.Find("Candado1").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("Candado1").guiTexture.pixelInset = r;
          r = GameObject.Find("Candado1").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("Candado1").guiTexture.pixelInset = r;
          r = GameObject.Find("Candado2").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("Candado2").guiTexture.pixelInset = r;
          r = GameObject.Find("Candado2").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("Candado2").guiTexture.pixelInset = r;
          r = GameObject.Find("Candado3").guiTexture.pixelInset;
          r.width = con;
          GameObject.Find("Candado3").guiTexture.pixelInset = r;
          r = GameObject.Find("Candado3").guiTexture.pixelInset;
          r.height = con;
          GameObject.Find("Candado3").guiTexture.pixelInset = r;
            
          // Partido becomes a 128 by 128 square with x set to -128, so the rectangle ends exactly
          // at its anchor point instead of starting there.
          r = GameObject.Find("Partido").guiTexture.pixelInset;
          r.width = con*2;
          GameObject.Find("Partido").guiTexture.pixelInset = r;
          r = GameObject.Find("Partido").guiTexture.pixelInset;
          r.height = con*2;
          GameObject.Find("Partido").guiTexture.pixelInset = r;
          r = GameObject.Find("Partido").guiTexture.pixelInset;
          r.x = -con*2;
          GameObject.Find("Partido").guiTexture.pixelInset = r;
         }      
         
         }
         

 public virtual void  Start (){
        // opciones[1] counts as on only when it equals 1; any other value, including the 2 that
        // the toggle in Update writes, shows musica dimmed.
        if (Global.opciones[1]==1){
            Color c = musica.color;
            c.a = 0.6f;
            musica.color = c;}
        else {
            Color dd = musica.color;
            dd.a = 0.2f;
            musica.color = dd;}
        // A marcha of 0 dims borrar, which matches the state that the reset in Update leaves, so
        // borrar is bright only while marcha is nonzero.
        if (Global.marcha == 0){
            Color nn = borrar.color;
            nn.a = 0.2f;
            borrar.color = nn;}
        else {
            Color ddd = borrar.color;
            ddd.a = 0.6f;
            borrar.color = ddd; }
        // A value other than 30, 60 or 90 matches no branch and leaves all three t textures at
        // their current alpha; the same is true of opciones[3] values outside 0 to 2 below.
        if (Global.opciones[2] == 90)
        {
            Color nab = t3.color;
            nab.a = 0.6f;
            t3.color = nab;
            Color nbn = t2.color;
            nbn.a = 0.2f;
            t2.color = nbn;
            Color cf = t1.color;
            cf.a = 0.2f;
            t1.color = cf;
        }
        else if (Global.opciones[2] == 60)
        {
            Color nab = t3.color;
            nab.a = 0.2f;
            t3.color = nab;
            Color nbn = t2.color;
            nbn.a = 0.6f;
            t2.color = nbn;
            Color cf = t1.color;
            cf.a = 0.2f;
            t1.color = cf;
        }
        else if (Global.opciones[2] == 30)
        {
            Color nab = t3.color;
            nab.a = 0.2f;
            t3.color = nab;
            Color nbn = t2.color;
            nbn.a = 0.2f;
            t2.color = nbn;
            Color cf = t1.color;
            cf.a = 0.6f;
            t1.color = cf;
        }

        if (Global.opciones[3] == 0)
        {
            Color nab = s3.color;
            nab.a = 0.2f;
            s3.color = nab;
            Color nbn = s2.color;
            nbn.a = 0.2f;
            s2.color = nbn;
            Color cf = s1.color;
            cf.a = 0.6f;
            s1.color = cf;
        }
        else if (Global.opciones[3] == 1)
        {
            Color nab = s3.color;
            nab.a = 0.2f;
            s3.color = nab;
            Color nbn = s2.color;
            nbn.a = 0.6f;
            s2.color = nbn;
            Color cf = s1.color;
            cf.a = 0.2f;
            s1.color = cf;
        }
        else if (Global.opciones[3] == 2)
        {
            Color nab = s3.color;
            nab.a = 0.6f;
            s3.color = nab;
            Color nbn = s2.color;
            nbn.a = 0.2f;
            s2.color = nbn;
            Color cf = s1.color;
            cf.a = 0.2f;
            s1.color = cf;
        }
         }

  public virtual void  Update (){
        // Escape loads Menu without calling Global.Guardar(), because each change made on this
        // screen was already saved on the release that made it.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Menu");
            if (Global.opciones[1] == 1) GetComponent<AudioSource>().PlayOneShot(boton);
        }
        // Only a lone touch counts, and only in the frame it ends, so each tap acts once and any
        // frame with two or more touches is ignored.
        if (Input.touchCount == 1){
            if (Input.touches[0].phase == TouchPhase.Ended){
                    // The hit tests are separate ifs rather than else-ifs, so a release over
                    // overlapping textures applies every matching action in this order.
                    if (t1.HitTest(Input.touches[0].position))
                    {
                        Color c2 = t3.color;
                        c2.a = 0.2f;
                        t3.color = c2;
                        Color c = t2.color;
                        c.a = 0.2f;
                        t2.color = c;
                        Color cd = t1.color;
                        cd.a = 0.6f;
                        t1.color = cd;
                        // PartidoManager uses 30, 60 and 90 as the match length in seconds that it
                        // counts down.
                        Global.opciones[2] = 30;
                    }
                if (t2.HitTest(Input.touches[0].position))
                {
                    Color c2 = t3.color;
                    c2.a = 0.2f;
                    t3.color = c2;
                    Color c = t2.color;
                    c.a = 0.6f;
                    t2.color = c;
                    Color cd = t1.color;
                    cd.a = 0.2f;
                    t1.color = cd;
                    Global.opciones[2] = 60;
                }
                if (t3.HitTest(Input.touches[0].position))
                {
                    Color c2 = t3.color;
                    c2.a = 0.6f;
                    t3.color = c2;
                    Color c = t2.color;
                    c.a = 0.2f;
                    t2.color = c;
                    Color cd = t1.color;
                    cd.a = 0.2f;
                    t1.color = cd;
                    Global.opciones[2] = 90;
                }
                if (s1.HitTest(Input.touches[0].position))
                {
                    Color c2 = s3.color;
                    c2.a = 0.2f;
                    s3.color = c2;
                    Color c = s2.color;
                    c.a = 0.2f;
                    s2.color = c;
                    Color cd = s1.color;
                    cd.a = 0.6f;
                    s1.color = cd;
                    // PartidoManager turns 0, 1 and 2 into time scales of 0.65, 0.87 and 1.1.
                    Global.opciones[3] = 0;
                }
                if (s2.HitTest(Input.touches[0].position))
                {
                    Color c2 = s3.color;
                    c2.a = 0.2f;
                    s3.color = c2;
                    Color c = s2.color;
                    c.a = 0.6f;
                    s2.color = c;
                    Color cd = s1.color;
                    cd.a = 0.2f;
                    s1.color = cd;
                    Global.opciones[3] = 1;
                }
                if (s3.HitTest(Input.touches[0].position))
                {
                    Color c2 = s3.color;
                    c2.a = 0.6f;
                    s3.color = c2;
                    Color c = s2.color;
                    c.a = 0.2f;
                    s2.color = c;
                    Color cd = s1.color;
                    cd.a = 0.2f;
                    s1.color = cd;
                    Global.opciones[3] = 2;
                }
                // Toggles between 1 and 2; any value other than 1 becomes 1, so a stored 0 goes to
                // 1 and lights musica.
                if (musica.HitTest(Input.touches[0].position))
                {
                    if (Global.opciones[1]==1){
                        Global.opciones[1]=2;
                        Color dd = musica.color;
                        dd.a = 0.2f;
                        musica.color = dd;}
                    else {
                        Global.opciones[1]=1;
                        Color dd = musica.color;
                        dd.a = 0.6f;
                        musica.color = dd;
                    }
                }
                // The reset sets liga and partido_liga to -1, marcha to 0 and puntos[0] through
                // puntos[3] to 0, and leaves opciones unchanged; borrar is then dimmed to match
                // what Start shows for a marcha of 0.
                if (borrar.HitTest(Input.touches[0].position)){
                    Global.liga = -1;
                    Global.marcha = 0;
                    Global.partido_liga = -1;
                    for(int i=0 ; i<4;i++){
                        Global.puntos[i] =0;}
                    Color dd = borrar.color;
                    dd.a = 0.2f;
                    borrar.color = dd;
                }
                // Runs after the toggle above, so it reads the new value: switching musica on
                // plays boton and switching it off stays silent. It also runs on releases that hit
                // no texture.
                if (Global.opciones[1] == 1) GetComponent<AudioSource>().PlayOneShot(boton);
               // Saves on every single-touch release, whether or not a value changed.
               Global.Guardar();
                }
       }

 }

    public virtual void  Main (){}
}
