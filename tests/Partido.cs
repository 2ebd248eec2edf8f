/*
 * Plays whole matches and checks the match manager: the whistle, the clock text, the score, the
 * end of a cup match and the points it adds to the league table. Global.puntos holds four table
 * slots: slot 0 is the player and the rival of the day takes a slot derived from partido_liga.
 * Global.OtrosPartidos fills in the other two teams' result. The last test runs Program.Main and
 * checks the console output it writes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Partido
{
    [Fact]
    public void ElPartidoAfinaAlRivalPitaCuentaYTerminaEnLaCopa()
    {
        Juego.Nuevo(5);
        Global.liga = 1;
        Global.partido_liga = 1;
        Global.opciones[2] = 30;
        // The clock starts at 30 and the whistle flag at true, so the test shows the manager
        // resets the flag during setup and raises it again at kickoff.
        Time.time = 30;
        PartidoManager.pitido = true;
        Program.Partido(5);
        Motor.Arrancar();
        PartidoManager manager = Juego.De<PartidoManager>("Partido");
        // Before 2 s the camera is still in its opening shot; just after, kickoff happens:
        // whistle, rival tuned for league 1, and time scale 0.87.
        Juego.Correr(1.9f);
        Assert.False(PartidoManager.pitido);
        Assert.Equal("Time : 30", manager.test.text);
        Assert.True(Juego.De<Cam>("MainCamera").inicio);
        Juego.Correr(0.2f);
        Assert.False(Juego.De<Cam>("MainCamera").inicio);
        Assert.True(PartidoManager.pitido);
        Assert.Equal(0.77f, Juego.De<Jugador>("JugA2").multi_vel, 4);
        Assert.Equal(0.12f, Juego.De<Portero>("Portero2").rapidezGiro, 4);
        Assert.Equal("pitido", manager.audio.played.Single().name);
        Assert.Equal(0.87f, Time.timeScale);
        Juego.Correr(10);
        Assert.Equal("Time : 20", manager.test.text);
        // The score text puts m2 first, the player's goals.
        Assert.Equal(Balon.m2 + " - " + Balon.m1, manager.marca.text);
        int[] antes = (int[])Global.puntos.Clone();
        while (Application.requestedLevel == null) Motor.Paso();
        Assert.InRange(Time.time, 62.4f, 62.6f);
        Assert.Equal("Copa", Application.requestedLevel);
        Assert.Equal(2, Global.partido_liga);
        Assert.Equal(2, PlayerPrefs.GetInt("partido"));
        int[] goles = manager.marca.text.Split(" - ").Select(int.Parse).ToArray();
        // Win 3, draw 1, loss 0, checked against the rival of the day in slot 2, which gets 1 on a
        // draw and 3 minus the player's points otherwise.
        int mios = goles[0] > goles[1] ? 3 : goles[0] == goles[1] ? 1 : 0;
        Assert.Equal(mios, Global.puntos[0] - antes[0]);
        Assert.Equal(goles[0] == goles[1] ? 1 : 3 - mios, Global.puntos[2] - antes[2]);
        Assert.Equal(0, Balon.m1 + Balon.m2);
    }

    [Fact]
    public void EscapePausaYSalirPierdeElPartidoDeCopa()
    {
        Juego.Partido();
        Juego.Correr(2.1f);
        Assert.Null(GameObject.Find("zExit"));
        Juego.Tecla(KeyCode.Escape);
        float ahora = Time.time;
        // A touch during pause must not advance time, and time scale stays 0 while the exit button
        // shows.
        Juego.Tocar(0, 0, TouchPhase.Moved);
        Motor.Paso();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ahora, Time.time);
        Assert.True(GameObject.Find("zExit").active);
        Juego.Tecla(KeyCode.Escape);
        Assert.Equal(0.87f, Time.timeScale);
        Assert.Null(GameObject.Find("zExit"));
        Juego.Tecla(KeyCode.Escape);
        // A touch at screen centre (400, 240) presses exit: quitting counts as a loss, 3 points to
        // the rival in slot 1, and the next match is saved as 1.
        Juego.Tocar(400, 240, TouchPhase.Ended);
        Motor.Paso();
        Assert.Equal("Copa", Application.requestedLevel);
        Assert.Equal(new[] { 0, 3 }, new[] { Global.puntos[0], Global.puntos[1] });
        Assert.Equal(1, PlayerPrefs.GetInt("partido"));
    }

    [Fact]
    public void ElAmistosoNoPitaYSalirVuelveAlMenu()
    {
        Juego.Nuevo(9);
        // Level 9 is a friendly: no whistle is played, and quitting returns to the menu with no
        // points.
        Program.Partido(9);
        Motor.Arrancar();
        Juego.Correr(2.1f);
        Assert.Empty(Juego.De<PartidoManager>("Partido").audio.played);
        Juego.Tecla(KeyCode.Escape);
        Juego.Tocar(400, 240, TouchPhase.Ended);
        Motor.Paso();
        Assert.Equal("Menu", Application.requestedLevel);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Global.puntos);
    }

    /// <summary>Matches 0 to 2 meet the rival in slot partido_liga + 1, matches 3 to 5 in slot partido_liga - 2.</summary>
    [Theory]
    [InlineData(0, 2, 1, new[] { 3, 0, 0, 0 })]
    [InlineData(2, 1, 1, new[] { 1, 0, 0, 1 })]
    [InlineData(3, 0, 2, new[] { 0, 3, 0, 0 })]
    [InlineData(4, 2, 2, new[] { 1, 0, 1, 0 })]
    public void LosPuntosVanAlJugadorYAlRivalDelDia(int partido, int mios, int suyos, int[] puntos)
    {
        Juego.Nuevo(5);
        Global.partido_liga = partido;
        Balon.m2 = mios;
        Balon.m1 = suyos;
        // A new manager is created directly, with no scene, so only the points arithmetic is
        // tested.
        new PartidoManager().SumarPuntos();
        Assert.Equal(puntos, Global.puntos);
        Assert.Equal(0, Balon.m1 + Balon.m2);
    }

    [Theory]
    [InlineData(0, 2, 3)]
    [InlineData(1, 1, 3)]
    [InlineData(2, 1, 2)]
    [InlineData(3, 3, 2)]
    [InlineData(4, 3, 1)]
    [InlineData(5, 2, 1)]
    public void LosOtrosDosEquiposJueganEntreSi(int partido, int e1, int e2)
    {
        Juego.Nuevo(5);
        // Slots are 1 to 3, so 6 - e1 - e2 is the remaining slot, the rival of the day: for match
        // 0, 6 - 2 - 3 = 1.
        Global.partido_liga = partido;
        int[] victorias = new int[3];
        for (int i = 0; i < 6000; i++)
        {
            Global.puntos = new int[4];
            Global.OtrosPartidos();
            Assert.Equal(0, Global.puntos[0] + Global.puntos[6 - e1 - e2]);
            // Sorts each result for team e1 as win, draw or loss; 6000 runs expect about 40% wins,
            // 30% draws and 30% losses.
            victorias[Global.puntos[e1] == 3 ? 0 : Global.puntos[e1] == 1 ? 1 : 2]++;
        }
        Assert.InRange(victorias[0], 2200, 2600);
        Assert.InRange(victorias[1], 1600, 2000);
        Assert.InRange(victorias[2], 1600, 2000);
    }

    [Fact]
    public void ElArranquePrintaLaPortadaYUnPartidoEntero()
    {
        Juego.Nuevo(0);
        TextWriter consola = Console.Out;
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        // Console output is restored in finally so a failing Main does not leave it captured for
        // later tests.
        try { Program.Main(); }
        finally { Console.SetOut(consola); }
        string texto = salida.ToString();
        Assert.Contains("asks for level 1", texto);
        Assert.Contains("ad: banner at the BOTTOM, shown", texto);
        Assert.Contains("Time : 30", texto);
        Assert.Contains("Time : 0 ", texto);
        Assert.Contains("; next match 1; asks for \"Copa\"", texto);
    }
}
