/*
 * Runs one match scene. After a two-second delay, Start tunes the JugA2, JugB2 and Portero2
 * components from Global.partido_liga and Global.liga, starts the clock and sets the time scale
 * from Global.opciones[3]. Update handles pausing with Escape, a quit texture that is usable only
 * while paused, the score and countdown text, and the end of the match once the rounded clock
 * reaches opciones[2] + 1. Outside level 9, both ending and quitting call SumarPuntos,
 * Global.OtrosPartidos, then increment partido_liga, save and load Copa in that order, so points
 * go to the match just played before the index moves on.
 */
using UnityEngine;
using System.Collections;

 public class PartidoManager : MonoBehaviour
{
      public AudioClip[] audios;
             /// <summary>
             /// Scaled seconds since kickoff; it stays 0 until pitido turns true.
             /// </summary>
             float tiempo;
             /// <summary>
             /// Time.time at kickoff, subtracted from Time.time each frame to give tiempo.
             /// </summary>
             float tiempozero;
             GUITexture exit;
             public GUITexture EContra;
             public GUITexture EMio;
             public GUIText test;
             public GUIText marca;
             /// <summary>
             /// Remains 0 until Start finishes. If opciones[3] is outside 0 to 2 it stays 0, and
             /// Start then sets timeScale to 0.
             /// </summary>
             float speed;
            /// <summary>
            /// Static so other scripts can read it without a reference; it is set false when the
            /// match scene starts and true when kickoff starts.
            /// </summary>
            public static bool pitido;

            // Use this for initialization
   public virtual IEnumerator Start (){
        // zExit starts hidden, and Update shows it only while paused; the touch checks also test
        // active, so a hidden zExit cannot be triggered.
        exit = (GUITexture)GameObject.Find("zExit").GetComponent(typeof(GUITexture));
        exit.gameObject.active = false;
        pitido = false;
                // During this wait pitido is false, so tiempo stays 0 and the countdown shows the
                // full opciones[2].
                yield return new WaitForSeconds(2);
                // partido_liga values 0 to 5 pick one of three tuning sets, each used twice: 0 and
                // 3 use ManOP, 1 and 4 use Axsom, and 2 and 5 use Viper. Any other value keeps the
                // settings the scene already has.
                if (Global.partido_liga == 0 || Global.partido_liga == 3){ManOP();}
                else if (Global.partido_liga == 1 || Global.partido_liga == 4) {Axsom();}            
                else if (Global.partido_liga == 2 || Global.partido_liga == 5) {Viper();}
                        
                ((Cam)GameObject.Find("MainCamera").GetComponent(typeof(Cam))).inicio = false;
                pitido = true;
                tiempozero = Time.time;
                tiempo = 0;
                audio.volume = 0.6f;
                // No kickoff sound plays in level 9, or when opciones[1] is anything but 1.
                if(Global.opciones[1] == 1 && Application.loadedLevel != 9) audio.PlayOneShot(audios[1]);
 
            // For example, opciones[3] = 1 gives 0.87, so game time runs at 87% of real time.
            if(Global.opciones[3]==0) {speed = .65f;}
                else if(Global.opciones[3]==1) {speed = .87f;}
                else if (Global.opciones[3]==2) {speed = 1.1f;}
            Time.timeScale = speed;
        }

   public virtual void  Update (){
      
                // Pausing needs timeScale to equal speed and resuming needs it to be 0, so exit is
                // visible exactly while the game is paused; the else-if stops one Escape press
                // from pausing and resuming in the same frame.
                if (Time.timeScale == speed &&  Input.GetKeyUp(KeyCode.Escape)){
                Time.timeScale = 0;
                exit.gameObject.active = true;
                }
                else if (Time.timeScale == 0 && Input.GetKeyUp(KeyCode.Escape)){
                Time.timeScale = speed;
                exit.gameObject.active = false;
                }
               // Any touch phase counts here, so the check repeats every frame while a finger is
               // down until the scene load takes over.
               if (Input.touchCount > 0){
                    if (exit.HitTest(Input.touches[0].position) && exit.gameObject.active && Application.loadedLevel != 9 ){     
                        // Quitting adds 10 to m1 before scoring: with m2 at 2 and m1 at 1, m1
                        // becomes 11, so SumarPuntos takes its last branch and gives 3 points to
                        // the other puntos entry.
                        Balon.m1 += 10;   
                        SumarPuntos();
                        Global.OtrosPartidos();
                            Global.partido_liga++;
                            Global.Guardar();
                        Application.LoadLevel("Copa");            
                    }else if (exit.HitTest(Input.touches[0].position) && exit.gameObject.active &&  Application.loadedLevel == 9)    {     
                    // In level 9, quitting goes straight to Menu without scoring, advancing
                    // partido_liga or saving.
                    Application.LoadLevel("Menu");
                    }
                }
                // Time.time is scaled by timeScale, so pausing stops the clock and a speed of .65
                // stretches a 60-second match to about 92 real seconds. The clock runs from kickoff.
                if (pitido) tiempo = Time.time - tiempozero;
                // The score shows the player's side first.
                marca.text = Balon.m2 + " - " + Balon.m1;
                // With opciones[2] at 60, this fires when tiempo first rounds to 61, about 60.5
                // scaled seconds after kickoff, which is after the countdown has shown 0. Level 9
                // is never ended here by time.
                if (Mathf.RoundToInt(tiempo) == (Global.opciones[2]+1) &&  Application.loadedLevel != 9){
                   SumarPuntos();
                   Global.OtrosPartidos();
                            Global.partido_liga++;
                            Global.Guardar();
                  Application.LoadLevel("Copa");}
                // Counts down from opciones[2]; in level 9 nothing stops the clock, so the value
                // goes below 0.
                test.text = "Time : " + ((Global.opciones[2] - Mathf.RoundToInt(tiempo))).ToString();
            }

  /// <summary>
  /// Scores the finished match into Global.puntos. puntos[0] belongs to m2, the side shown first;
  /// the other side's entry is partido_liga + 1 for 0 to 2 and partido_liga - 2 for 3 to 5, so 0
  /// and 3 both use puntos[1] and 2 and 5 both use puntos[3]. A win gives puntos[0] 3, a draw gives
  /// each side 1, and a loss gives the other entry 3. It must run before partido_liga is
  /// incremented.
  /// </summary>
  public virtual void  SumarPuntos (){
                        if (Balon.m2 > Balon.m1) {Global.puntos[0] = Global.puntos[0] + 3;}
                        else if (Balon.m2 == Balon.m1) { Global.puntos[0] = Global.puntos[0] + 1;
                            if (Global.partido_liga < 3)
                            Global.puntos[Global.partido_liga+1] = Global.puntos[Global.partido_liga+1]+1;
                            else Global.puntos[ Global.partido_liga-2 ] =  Global.puntos[Global.partido_liga-2]+1;}
                        else{if (Global.partido_liga < 3)
                            Global.puntos[Global.partido_liga+1] = Global.puntos[Global.partido_liga+1]+ 3;
                                else Global.puntos[ Global.partido_liga-2 ] =  Global.puntos[Global.partido_liga-2]+3;}
                        // m1 and m2 are reached through the type name, so they would carry into
                        // the next match unless they are cleared here.
                        Balon.m2=0;
                        Balon.m1=0;
                        
                }

       /// <summary>
       /// Each stat grows linearly with Global.liga: at liga 2, JugA2 gets multi_vel 0.7 + 2 × 0.22
       /// = 1.14 and punteria 3, and at liga -1 every scaled stat falls below its base.
       /// </summary>
       public virtual void  ManOP (){
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).multi_vel = .7f +(Global.liga) * .22f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).multi_vel = .7f + (Global.liga) * .18f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).fuerza_disp = 2.1f + Global.liga * 0.4f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).fuerza_disp = 2.1f + Global.liga * 0.5f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).punteria = 1 + Global.liga * 1;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).punteria  = 1 + Global.liga * 1;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).rapidezGiro = .30f + Global.liga * .08f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).rapidezGiro = .25f + Global.liga * .09f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).distancia_seg = 5;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).distancia_seg = 5;
                ((Portero)GameObject.Find("Portero2").GetComponent(typeof(Portero))).rapidezGiro = 0.08f;
                ((Portero)GameObject.Find("Portero2").GetComponent(typeof(Portero))).fuerza_pase = 0.4f;
}

        /// <summary>
        /// Here only the two multi_vel values, JugA2's punteria and both Portero2 values depend on
        /// liga; at liga 0, JugA2's punteria is 0. The other settings are fixed.
        /// </summary>
        public virtual void  Axsom (){
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).multi_vel = .68f + (Global.liga) * .09f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).multi_vel = .7f + (Global.liga) * .08f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).fuerza_disp = 4f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).fuerza_disp = 3f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).punteria = 0 + Global.liga * 3;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).punteria = 7;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).rapidezGiro = .15f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).rapidezGiro = .35f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).distancia_seg = 5;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).distancia_seg = 5;
                ((Portero)GameObject.Find("Portero2").GetComponent(typeof(Portero))).rapidezGiro = 0.09f + (Global.liga) * .03f;
                 ((Portero)GameObject.Find("Portero2").GetComponent(typeof(Portero))).fuerza_pase = 0.3f + (Global.liga) * .02f;

}

/// <summary>
/// Speed, fuerza_disp and punteria scale with liga for both players, as does Portero2's
/// fuerza_pase; all three rapidezGiro values are fixed.
/// </summary>
public virtual void  Viper (){
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).multi_vel = .68f + (Global.liga) * .14f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).multi_vel = .63f + (Global.liga) * .13f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).fuerza_disp = 3.3f + Global.liga*0.7f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).fuerza_disp = 3.2f + Global.liga * 0.8f;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).punteria = 5 + Global.liga * 3;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).punteria = 7 + Global.liga * 2;
                 ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).distancia_seg = 5;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).distancia_seg = 5;
                ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).rapidezGiro = .42f;
                ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).rapidezGiro = .20f;
                ((Portero)GameObject.Find("Portero2").GetComponent(typeof(Portero))).rapidezGiro = 0.12f;  
                ((Portero)GameObject.Find("Portero2").GetComponent(typeof(Portero))).fuerza_pase = 0.35f + (Global.liga) * .02f;
                }

public virtual void  Main (){}
}
