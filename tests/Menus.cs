/*
 * Tests the menu screens and the saved progress. The cover screen asks for the next level, the ad
 * banner shows and hides on time, and options and skills are drawn, touched and saved. Screens are
 * built by hand with Motor.Crear and Program.Boton, and Pulsar presses button i by touching at x =
 * i * 90 + 40, releasing and clearing the touches. Global.Guardar followed by a fresh Global.Start
 * checks that progress survives through PlayerPrefs under its keys.
 */
using UnityEngine;
using Xunit;

public class Menus
{
    [Fact]
    public void LaPortadaLlenaLaPantallaYPideElNivel1AlSegundo()
    {
        Juego.Nuevo(0);
        Program.Portada();
        Motor.Arrancar();
        Assert.Equal(800, GameObject.Find("Fondo").guiTexture.pixelInset.width);
        Assert.Equal(480, GameObject.Find("Fondo").guiTexture.pixelInset.height);
        // The cover screen slows time to 0.85.
        Assert.Equal(0.85f, Time.timeScale);
        // The request for level "1" must come after 0.9 s and by 1.1 s.
        Juego.Correr(0.9f);
        Assert.Null(Application.requestedLevel);
        Juego.Correr(0.2f);
        Assert.Equal("1", Application.requestedLevel);
    }

    [Fact]
    public void LaPortadaEnOtroNivelSeQueda()
    {
        Juego.Nuevo(1);
        Motor.Crear("Fondo", Vector3.zero, typeof(GUITexture));
        Motor.Crear("Inicio", Vector3.zero, typeof(Pasar));
        Motor.Arrancar();
        // The same cover components in scene 1 request no level, even after 2 s.
        Juego.Correr(2);
        Assert.Null(Application.requestedLevel);
    }

    /// <summary>The banner outlives the change of scene, so it still hides on time.</summary>
    [Theory]
    [InlineData(0, AdvertisementHandler.Position.BOTTOM, 5)]
    [InlineData(7, AdvertisementHandler.Position.TOP, 2)]
    public void ElAnuncioSeMuestraYSeQuita(int nivel, AdvertisementHandler.Position donde, float segundos)
    {
        Juego.Nuevo(nivel);
        Motor.Crear("Anuncios", Vector3.zero, typeof(AdvertisementManager));
        Motor.Arrancar();
        Assert.True(AdvertisementHandler.Made && AdvertisementHandler.Shown && AdvertisementHandler.Enabled);
        Assert.Equal(donde, AdvertisementHandler.VerticalPosition);
        // One second in, the scene changes, and the banner must still be shown just under its
        // deadline, then hidden just past it: for 5 s, shown at about 4.9 s and hidden by about
        // 5.1 s.
        Juego.Correr(1);
        Motor.Escena(1);
        Juego.Correr(segundos - 1.1f);
        Assert.True(AdvertisementHandler.Shown);
        Juego.Correr(0.2f);
        Assert.False(AdvertisementHandler.Shown || AdvertisementHandler.Enabled);
    }

    [Fact]
    public void EnOtrosNivelesNoHayAnuncio()
    {
        Juego.Nuevo(3);
        // The banner flags are set on first, so the test shows the manager turns them off in scene
        // 3.
        AdvertisementHandler.Shown = AdvertisementHandler.Enabled = true;
        Motor.Crear("Anuncios", Vector3.zero, typeof(AdvertisementManager));
        Motor.Arrancar();
        Assert.False(AdvertisementHandler.Made || AdvertisementHandler.Shown || AdvertisementHandler.Enabled);
    }

    [Fact]
    public void ElProgresoGuardadoSeLeeConSusClaves()
    {
        Juego.Nuevo(0);
        // Defaults with no save: options {0, 1, 60, 1} and league match 0.
        Assert.Equal(new[] { 0, 1, 60, 1 }, Global.opciones);
        Assert.Equal(0, Global.partido_liga);
        Global.liga = 2; Global.marcha = 1; Global.liga_desbloqueada = 3; Global.partido_liga = 4;
        Global.puntos_habilidad = 5; Global.habilidades = new[] { 6, 7, 8, 0 };
        // Every value differs from its default, so a key that fails to save or load makes the
        // round-trip checks fail.
        Global.puntos = new[] { 9, 10, 11, 12 }; Global.opciones = new[] { 0, 2, 90, 2 };
        Global.Guardar();
        new Global().Start();
        Assert.Equal(new[] { 2, 1, 3, 4, 5 }, new[] { Global.liga, Global.marcha, Global.liga_desbloqueada, Global.partido_liga, Global.puntos_habilidad });
        Assert.Equal(new[] { 6, 7, 8, 0 }, Global.habilidades);
        Assert.Equal(new[] { 9, 10, 11, 12 }, Global.puntos);
        Assert.Equal(new[] { 0, 2, 90, 2 }, Global.opciones);
    }

    /// <summary>A saved 0 reads as no save for the keys kept only when non-zero; the others load it.</summary>
    [Fact]
    public void LosCerosGuardadosDejanLosValoresPorDefecto()
    {
        Juego.Nuevo(0);
        Global.opciones = new[] { 0, 0, 0, 0 };
        Global.liga = 0;
        Global.Guardar();
        // Writing liga_des as 0 by hand checks how a stored zero for that key is read.
        PlayerPrefs.SetInt("liga_des", 0);
        new Global().Start();
        // An all-zero options save loads back as the defaults, while liga and partido_liga stay 0.
        Assert.Equal(new[] { 0, 1, 60, 1 }, Global.opciones);
        Assert.Equal(0, Global.liga);
        Assert.Equal(0, Global.partido_liga);
    }

    static Opciones PantallaDeOpciones(int ancho)
    {
        Juego.Nuevo(2);
        Screen.width = ancho;
        // The cup and lock icons are created before Opciones starts, which then sizes and places
        // them for the chosen screen width.
        foreach (string icono in new[] { "NuevaCopa", "NuevaCopa2", "NuevaCopa3", "NuevaCopa4", "Candado1", "Candado2", "Candado3", "Partido" })
            Program.Boton(icono, 0.5f, 0, 300, 40);
        Opciones o = (Opciones)Motor.Crear("Opciones", Vector3.zero, typeof(Opciones), typeof(AudioSource)).GetComponent(typeof(Opciones));
        GUITexture[] b = new GUITexture[8];
        // Buttons b0 to b7 are laid out 90 apart along one axis, and Pulsar's touch at i * 90 + 40
        // falls on button i.
        for (int i = 0; i < 8; i++) b[i] = Program.Boton("b" + i, 0, i * 90, 10, 80);
        o.t1 = b[0]; o.t2 = b[1]; o.t3 = b[2]; o.s1 = b[3]; o.s2 = b[4]; o.s3 = b[5]; o.musica = b[6]; o.borrar = b[7];
        // A click sound is needed because the tests count the plays on the AudioSource.
        o.boton = new AudioClip();
        Motor.Arrancar();
        return o;
    }

    static void Pulsar(int boton)
    {
        Juego.Tocar(boton * 90 + 40, 50, TouchPhase.Ended);
        Motor.Paso();
        Input.touches = new Touch[0];
    }

    [Fact]
    public void LasOpcionesSePintanSeTocanYSeGuardan()
    {
        Opciones o = PantallaDeOpciones(1000);
        // At width 1000 the lock icon is 64 high; at 800 the next test expects 40.
        Assert.Equal(64, GameObject.Find("Candado2").guiTexture.pixelInset.height);
        Assert.Equal(new Rect(-128, 300, 128, 128), GameObject.Find("Partido").guiTexture.pixelInset);
        // Selected buttons show alpha 0.6 and the others 0.2: the second time and speed buttons
        // start selected.
        Assert.Equal(new[] { 0.2f, 0.6f, 0.2f }, new[] { o.t1.color.a, o.t2.color.a, o.t3.color.a });
        Assert.Equal(new[] { 0.2f, 0.6f, 0.2f }, new[] { o.s1.color.a, o.s2.color.a, o.s3.color.a });
        Assert.Equal(0.2f, o.borrar.color.a);
        // Button 0 picks a 30-minute match and button 5 the second speed, and both are saved at
        // once.
        Pulsar(0);
        Pulsar(5);
        Assert.Equal(30, PlayerPrefs.GetInt("duracionPartido"));
        Assert.Equal(2, PlayerPrefs.GetInt("velocidadpartido"));
        Assert.Equal(new[] { 0.6f, 0.2f, 0.2f, 0.2f, 0.2f, 0.6f }, new[] { o.t1.color.a, o.t2.color.a, o.t3.color.a, o.s1.color.a, o.s2.color.a, o.s3.color.a });
        // Each press plays the click once.
        Assert.Equal(2, o.audio.played.Count);
        Juego.Tecla(KeyCode.Escape);
        Assert.Equal("Menu", Application.requestedLevel);
    }

    [Fact]
    public void LaMusicaSeApagaSinClicYBorrarVaciaLaCopa()
    {
        Opciones o = PantallaDeOpciones(800);
        Assert.Equal(40, GameObject.Find("Candado2").guiTexture.pixelInset.height);
        Global.liga = 2; Global.marcha = 1; Global.partido_liga = 3; Global.puntos = new[] { 1, 2, 3, 4 };
        // Button 6 turns music off, saved as 2, and a press with music off plays no click.
        Pulsar(6);
        Assert.Equal(2, PlayerPrefs.GetInt("musicaActivada"));
        Assert.Equal(0.2f, o.musica.color.a);
        Pulsar(7);
        Assert.Empty(o.audio.played);
        // Erasing sets liga and partido_liga to -1, marcha to 0, all points to 0 and the saved
        // match to -1.
        Assert.Equal(new[] { -1, 0, -1 }, new[] { Global.liga, Global.marcha, Global.partido_liga });
        Assert.Equal(new[] { 0, 0, 0, 0 }, Global.puntos);
        Assert.Equal(-1, PlayerPrefs.GetInt("partido"));
        Pulsar(6);
        Assert.Equal(1, Global.opciones[1]);
        // Turning music back on makes that press click again, so the single play recorded is from
        // it.
        Assert.Single(o.audio.played);
    }

    static Habilidades PantallaDeHabilidades(int puntos)
    {
        Juego.Nuevo(3);
        Global.puntos_habilidad = puntos;
        // Precision starts at 4, so its bar texture is Barra4 while the others show Barra.
        Global.habilidades[1] = 4;
        Motor.Crear("Puntos", Vector3.zero, typeof(GUITexture));
        Habilidades h = (Habilidades)Motor.Crear("Habilidades", Vector3.zero, typeof(Habilidades), typeof(AudioSource)).GetComponent(typeof(Habilidades));
        h.HSpeed = Program.Boton("speed", 0, 0, 10, 80);
        h.HPrecision = Program.Boton("precision", 0, 90, 10, 80);
        h.HGoal = Program.Boton("goal", 0, 180, 10, 80);
        Motor.Arrancar();
        return h;
    }

    [Fact]
    public void LasHabilidadesGastanPuntosYSeRedibujan()
    {
        Habilidades h = PantallaDeHabilidades(1);
        Assert.Equal("1", GameObject.Find("Puntos").guiTexture.texture.name);
        Assert.Equal(new[] { "Barra", "Barra4", "Barra" }, new[] { h.HSpeed.texture.name, h.HPrecision.texture.name, h.HGoal.texture.name });
        // Button 2 spends the one point on the keeper skill: the bar becomes Barra1, the points
        // image shows "0" and the skill is saved under "portero".
        Pulsar(2);
        Assert.Equal(new[] { 0, 4, 1 }, new[] { Global.habilidades[0], Global.habilidades[1], Global.habilidades[2] });
        Assert.Equal("Barra1", h.HGoal.texture.name);
        Assert.Equal("0", GameObject.Find("Puntos").guiTexture.texture.name);
        Assert.Equal(1, PlayerPrefs.GetInt("portero"));
        // With no points left the speed press changes nothing but still clicks, giving 2 plays in
        // all.
        Pulsar(0);
        Assert.Equal(0, Global.habilidades[0]);
        Assert.Equal(2, h.audio.played.Count);
        Juego.Tecla(KeyCode.Escape);
        Assert.Equal("Menu", Application.requestedLevel);
    }

    [Fact]
    public void MasDe18PuntosMuestranLaImagen18()
    {
        PantallaDeHabilidades(25);
        Assert.Equal("18", GameObject.Find("Puntos").guiTexture.texture.name);
    }

    [Fact]
    public void LaMusicaSeCallaYVuelveASonar()
    {
        Juego.Nuevo(2);
        GameObject musica = Motor.Crear("Musica", Vector3.zero, typeof(Suena), typeof(AudioSource));
        // Option 1 at 2 means muted; the next engine step mutes the source, and 1 unmutes it.
        Global.opciones[1] = 2;
        Motor.Paso();
        Assert.True(musica.GetComponent<AudioSource>().mute);
        Global.opciones[1] = 1;
        Motor.Paso();
        Assert.False(musica.GetComponent<AudioSource>().mute);
    }
}
