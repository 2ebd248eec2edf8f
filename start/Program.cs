// The start: scenes are not written, so it builds the first scene and a cup match in code, as an
// inspector would fill them, plays them on Motor and prints what happened.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Portada();
        // Scripts added by Portada get Awake and Start only here, and both passes run before the
        // first frame.
        Motor.Arrancar();
        string anuncio = "";
        // anuncio starts empty and Anuncio never builds an empty text, so the first call always
        // prints the banner's starting state.
        Anuncio(ref anuncio);
        while (Application.requestedLevel == null) Motor.Paso();
        Rect fondo = GameObject.Find("Fondo").guiTexture.pixelInset;
        Console.WriteLine("Level 0: background " + fondo.width + "x" + fondo.height + ", time scale " + Time.timeScale +
            ", asks for level " + Application.requestedLevel);
        Anuncio(ref anuncio);

        // The match is built as level 5 whatever was asked for, and Motor.Escena first drops every
        // object not marked to be kept, with its coroutines.
        Partido(5);
        Motor.Arrancar();
        PartidoManager manager = (PartidoManager)GameObject.Find("Partido").GetComponent(typeof(PartidoManager));
        Control control = (Control)GameObject.Find("controlador").GetComponent(typeof(Control));
        Cam cam = (Cam)GameObject.Find("MainCamera").GetComponent(typeof(Cam));
        string linea = "";
        while (true)
        {
            // Touches are set before the frame so the scripts read them during it; while
            // PartidoManager.pitido is false the player touches nothing.
            Input.touches = PartidoManager.pitido ? Toque(control) : new Touch[0];
            // Read before the step so that the frame in which the camera's intro flag is cleared
            // can be caught below and kickoff printed once.
            bool intro = cam.inicio;
            Motor.Paso();
            if (Application.requestedLevel != null) break;
            if (intro && !cam.inicio)
                Console.WriteLine("Kickoff at t=" + Time.time.ToString("F2") + ", game speed " + Time.timeScale);
            Anuncio(ref anuncio);
            string ahora = manager.test.text + "   score " + manager.marca.text;
            // linea starts empty, so the first frame always prints; after that a line is printed
            // only when the timer or score text changes.
            if (ahora != linea) Console.WriteLine(ahora);
            linea = ahora;
        }
        Console.WriteLine("Full time " + manager.marca.text + "; league points " + string.Join(" ", Global.puntos) +
            "; next match " + Global.partido_liga + "; asks for \"" + Application.requestedLevel + "\"");
    }

    /// <summary>Prints the ad banner's state whenever it changes.</summary>
    static void Anuncio(ref string antes)
    {
        string ahora = AdvertisementHandler.Made ? "banner at the " + AdvertisementHandler.VerticalPosition +
            (AdvertisementHandler.Shown ? ", shown" : ", hidden") + (AdvertisementHandler.Enabled ? ", ads on" : ", ads off") : "no banner";
        if (ahora != antes) Console.WriteLine("t=" + Time.time.ToString("F2") + " ad: " + ahora);
        antes = ahora;
    }

    /// <summary>
    /// Time of the last scripted kick; it starts at 0, so no kick is pressed before t = 1.
    /// </summary>
    static float tiro;

    /// <summary>
    /// The player's scripted touches: the kick button when the ball is within reach (once a second at
    /// most), otherwise the stick toward the ball for a quarter of each second.
    /// </summary>
    static Touch[] Toque(Control control)
    {
        if (control.TengoBalon() && Time.time > tiro + 1)
        {
            tiro = Time.time;
            // On the 800-pixel-wide screen this is (650, 40), which is inside kick's square (x 610
            // to 690, y 5 to 85) and outside pass (x from 700) and steal (y from 95).
            return new Touch[] { new Touch { position = new Vector2(Screen.width - 150, 40), phase = TouchPhase.Ended } };
        }
        // Time.time % 1 keeps the fraction of the second, so at t = 3.1 the stick is held and at t
        // = 3.5 no touch is sent.
        if (Time.time % 1 > 0.25f) return new Touch[0];
        Vector3 d = (GameObject.Find("Balon").transform.position - control.jugador.transform.position).normalized * 60;
        // The stick's square spans 75 to 139 and the frame's spans 5 to 210, both centred near
        // 107, so a ball straight along +x gives (167, 107), outside the stick but inside the
        // frame.
        return new Touch[] { new Touch { position = new Vector2(107 + d.x, 107 + d.z), phase = TouchPhase.Moved } };
    }

    /// <summary>Level 0: the splash with the saved progress, the ad banner and "Fondo".</summary>
    public static void Portada()
    {
        Motor.Escena(0);
        Motor.Crear("Inicio", Vector3.zero, typeof(Global), typeof(Pasar), typeof(AdvertisementManager));
        Motor.Crear("Fondo", Vector3.zero, typeof(GUITexture));
    }

    /// <summary>A cup match: the objects the scripts look up by name, filled as an inspector would.</summary>
    public static void Partido(int nivel)
    {
        Motor.Escena(nivel);
        // Its y of 0.5 equals Motor's ball radius, so it rests on the ground, and Balon.Start
        // takes this place as the centre spot used by Saque.
        GameObject balon = Motor.Crear("Balon", new Vector3(0, 0.5f, 0), typeof(Rigidbody), typeof(Collider), typeof(Balon));
        string[] nombres = { "JugA1", "JugB1", "JugA2", "JugB2" };
        for (int i = 0; i < 4; i++)
        {
            // i = 0 to 3 gives (12, 8), (12, -8), (-12, 8) and (-12, -8) at height 1.2; the first
            // two, JugA1 and JugB1, are tagged Bueno and start on the +x half.
            Vector3 lugar = new Vector3(i < 2 ? 12 : -12, 1.2f, i % 2 == 0 ? 8 : -8);
            GameObject j = Motor.Crear(nombres[i], lugar, typeof(Rigidbody), typeof(Collider), typeof(Jugador));
            if (i < 2) j.tag = "Bueno";
            ((Jugador)j.GetComponent(typeof(Jugador))).Pos_Ini = lugar;
            Motor.Crear("jugador", lugar, typeof(Animation)).transform.parent = j.transform;
        }
        Motor.Crear("Portero1", new Vector3(37, 2.35f, 0), typeof(Collider), typeof(Portero)).tag = "Bueno";
        Motor.Crear("Portero2", new Vector3(-37, 2.35f, 0), typeof(Collider), typeof(Portero));
        // Balon scores once the ball is past x = 39 or below x = -39 while within 7 of z = 0 (half
        // of ancho_porteria 14); Motor's walls at 42 leave room to cross.
        Motor.Crear("P1", new Vector3(39, 0, 0));
        Motor.Crear("P2", new Vector3(-39, 0, 0));
        Motor.Crear("indicador", Vector3.zero);
        Control control = (Control)Motor.Crear("controlador", Vector3.zero, typeof(Control)).GetComponent(typeof(Control));
        control.yoistick = Boton("yoistick", 0, 75, 75, 64);
        control.marco = Boton("marco", 0, 5, 5, 205);
        control.kick = Boton("kick", 1, -190, 5, 80);
        control.pass = Boton("pass", 1, -100, 5, 80);
        control.steal = Boton("steal", 1, -145, 90, 80);
        control.jugador = GameObject.Find("JugA1");
        control.jugador_no = GameObject.Find("JugB1");
        Motor.Crear("MainCamera", Vector3.zero, typeof(Cam));
        Boton("zExit", 0.5f, -40, 200, 80);
        ((Sombra)Motor.Crear("Sombra", Vector3.zero, typeof(Sombra)).GetComponent(typeof(Sombra))).balon = balon;
        PartidoManager manager = (PartidoManager)Motor.Crear("Partido", Vector3.zero, typeof(PartidoManager), typeof(AudioSource)).GetComponent(typeof(PartidoManager));
        manager.audios = new AudioClip[] { new AudioClip { name = "gol" }, new AudioClip { name = "pitido" } };
        manager.test = (GUIText)Motor.Crear("Tiempo", Vector3.zero, typeof(GUIText)).GetComponent(typeof(GUIText));
        manager.marca = (GUIText)Motor.Crear("Marcador", Vector3.zero, typeof(GUIText)).GetComponent(typeof(GUIText));
        Motor.Crear("Musica", Vector3.zero, typeof(Suena), typeof(AudioSource));
    }

    /// <summary>A screen button: its object's x as a share of the screen width, then its inset in pixels.</summary>
    public static GUITexture Boton(string nombre, float x, float insetX, float insetY, float lado)
    {
        // The x is kept as the object's position, which GUITexture.HitTest multiplies by
        // Screen.width before adding the inset.
        GUITexture t = (GUITexture)Motor.Crear(nombre, new Vector3(x, 0, 0), typeof(GUITexture)).GetComponent(typeof(GUITexture));
        t.pixelInset = new Rect(insetX, insetY, lado, lado);
        return t;
    }
}
