/*
 * Tests the computer-controlled players and keepers: decisions with the ball, pressing, shot
 * timing, handing control to the nearest player, skill scaling and the keeper's catch, range and
 * goal kicks. Setup moves players by name with Juego.Sitio before stepping the engine. Skill
 * values are written into Global.habilidades between Juego.Nuevo and Program.Partido, so the match
 * is built with them.
 */
using UnityEngine;
using Xunit;

public class Jugadores
{
    static Rigidbody Balon()
    {
        return GameObject.Find("Balon").rigidbody;
    }

    /// <summary>
    /// The rival JugA2 gets the ball before kickoff: a free teammate gets a lofted pass; with the teammate
    /// covered, a free keeper gets it back; near the goal it shoots.
    /// </summary>
    [Theory]
    [InlineData(-25, false, true, 0, "amigo")]
    [InlineData(-25, true, false, 0, "portero")]
    [InlineData(25, true, true, 3, "porteria")]
    public void ElJugadorConLaPelotaDecide(float x, bool amigoCubierto, bool porteroCubierto, float tiempo, string jugada)
    {
        Juego.Nuevo(5);
        // Only the shooting row starts the clock at 3; the passing rows start at 0.
        Time.time = tiempo;
        Program.Partido(5);
        Motor.Arrancar();
        Juego.Sitio("JugA2", x, 8);
        if (amigoCubierto) Juego.Sitio("JugA1", -12, -5.5f);
        if (porteroCubierto) Juego.Sitio("JugB1", -35, 0);
        Balon().transform.position = new Vector3(x, 0.5f, 7);
        // Steps until the ball has any ground speed, giving up after 200 steps, so the checks read
        // the first kick the player makes.
        for (int i = 0; i < 200 && Mathf.Abs(Balon().velocity.x) + Mathf.Abs(Balon().velocity.z) < 0.1f; i++) Motor.Paso();
        Vector3 v = Balon().velocity;
        // Only the pass to the teammate is lofted; it goes along -z, the pass back to the keeper
        // along -x, and the shot fast along +x.
        Assert.Equal(jugada == "amigo", v.y > 1);
        Assert.True(jugada == "amigo" ? v.z < -1 : jugada == "portero" ? v.x < -0.5f : v.x > 10);
    }

    /// <summary>Cornered, a touch line and either rival near, the computer player clears the ball high.</summary>
    [Theory]
    [InlineData(19, "JugA1", true)]
    [InlineData(-19, "JugB1", true)]
    [InlineData(0, "JugB1", false)]
    [InlineData(19, null, false)]
    public void AcorraladoDespejaEnLaBandaConUnRivalCerca(float z, string rival, bool acorralado)
    {
        Juego.Partido();
        Juego.Sitio("JugA2", 0, z);
        // The rival stands at 90% of the player's z: for z = 19 that is 17.1, 1.9 units away on
        // the side of the pitch centre.
        if (rival != null) Juego.Sitio(rival, 0, z * 0.9f);
        // The ball starts 3 units along +x of JugA2, so a clear shows as a high ball moving toward
        // +x.
        Balon().transform.position = new Vector3(3, 0.5f, z);
        Motor.Paso();
        Assert.Equal(acorralado, Balon().velocity.y > 1 && Balon().velocity.x > 0);
    }

    [Fact]
    public void PresionaElMasCercanoYElOtroSeDesmarca()
    {
        Juego.Partido();
        Juego.Sitio("JugA2", -3, 2);
        Juego.Sitio("JugB2", -10, -2);
        Assert.True(Juego.De<Jugador>("JugA2").YoPresiono());
        Assert.False(Juego.De<Jugador>("JugB2").YoPresiono());
        // At (-10, -2) JugB2 does not press, but moved to (-32, 0) it does.
        Juego.Sitio("JugB2", -32, 0);
        Assert.True(Juego.De<Jugador>("JugB2").YoPresiono());
    }

    [Fact]
    public void ElTiroEsperaSuDescanso()
    {
        Juego.Partido();
        Jugador j = Juego.De<Jugador>("JugA2");
        // The clock is set by hand, with no engine step, so only PuedoTirar's reading of time is
        // tested: false at 1.9 and 2.4, true at 2.1 and 2.6.
        Time.time = 1.9f;
        Assert.False(j.PuedoTirar());
        Time.time = 2.1f;
        Assert.True(j.PuedoTirar());
        Time.time = 2.4f;
        Assert.False(j.PuedoTirar());
        Time.time = 2.6f;
        Assert.True(j.PuedoTirar());
    }

    [Fact]
    public void ElMandoPasaAlMasCercanoDeLaPelota()
    {
        Juego.Partido();
        Control c = Juego.De<Control>("controlador");
        // With the ball at (10, 7) control goes to JugA1, and at (10, -7) it moves to JugB1.
        Balon().transform.position = new Vector3(10, 0.5f, 7);
        Motor.Paso();
        Assert.Equal(new[] { "JugA1", "JugB1" }, new[] { c.jugador.name, c.jugador_no.name });
        Assert.True(Juego.De<Jugador>("JugA1").Elegido && !Juego.De<Jugador>("JugB1").Elegido);
        Balon().transform.position = new Vector3(10, 0.5f, -7);
        Motor.Paso();
        Assert.Equal("JugB1", c.jugador.name);
        // With the ball far off at (-30, 7) control stays with JugB1 rather than changing back.
        Balon().transform.position = new Vector3(-30, 0.5f, 7);
        Motor.Paso();
        Assert.Equal("JugB1", c.jugador.name);
    }

    [Fact]
    public void LasHabilidadesYLaCarreraAjustanAlJugador()
    {
        Juego.Nuevo(5);
        // Speed skill 5 and precision skill 3 should give the five values asserted below.
        Global.habilidades[0] = 5;
        Global.habilidades[1] = 3;
        Program.Partido(5);
        Motor.Arrancar();
        // An extra step after start is needed before the player reports its scaled values.
        Motor.Paso();
        Jugador j = Juego.De<Jugador>("JugA1");
        Assert.Equal(1.1f, j.multi_vel, 4);
        Assert.Equal(0.4f, j.rapidezGiro, 4);
        Assert.Equal(4.85f, j.fuerza_disp, 4);
        Assert.Equal(13.2f, j.MaxVel, 4);
        Assert.Equal(4, j.punteria);
        Animation animacion = j.transform.FindChild("jugador").animation;
        Assert.True(animacion.IsPlaying("idle"));
        // A speed of 6.5 should switch the model from idle to run, with the run clip playing at
        // half speed.
        j.rigidbody.velocity = new Vector3(6.5f, 0, 0);
        j.FixedUpdate();
        Assert.True(animacion.IsPlaying("run"));
        Assert.Equal(0.5f, animacion["run"].speed, 3);
    }

    [Fact]
    public void ElPorteroSigueLaPelotaLaCogeYLaSaca()
    {
        Juego.Partido();
        Transform portero = GameObject.Find("Portero1").transform;
        Balon().transform.position = new Vector3(28, 0.5f, 3);
        Balon().velocity = new Vector3(10, 0, 0);
        bool parada = false;
        // Runs until the keeper has stopped the ball and then sent it back along -x, at most 100
        // steps.
        for (int i = 0; i < 100 && !(parada && Balon().velocity.x < -1); i++)
        {
            Motor.Paso();
            parada |= Balon().velocity.x == 0;
            // Every step the keeper stays on its line at x = 37 and height 2.35.
            Assert.Equal(new[] { 37, 2.35f }, new[] { portero.position.x, portero.position.y });
        }
        Assert.True(parada);
        Assert.True(Balon().velocity.x < -1 && Balon().transform.position.x < 35);
        // After the catch and kick the ball's owner is expected to be 1.
        Assert.Equal(1, GameObject.Find("Balon").GetComponent<Balon>().owner);
    }

    [Fact]
    public void ElPorteroNoSaleDeSusPostesYSuHabilidadLoAjusta()
    {
        Juego.Nuevo(5);
        // Keeper skill 10 should give a turn rate of 0.195 and a pass strength of 0.41.
        Global.habilidades[2] = 10;
        Program.Partido(5);
        Motor.Arrancar();
        Portero p = Juego.De<Portero>("Portero1");
        Assert.Equal(0.195f, p.rapidezGiro, 4);
        Assert.Equal(0.41f, p.fuerza_pase, 4);
        for (int i = 0; i < 100; i++)
        {
            // Repeated calls toward a ball far out at z = 25 must never move the keeper past z =
            // 21 or below 0.
            p.Atento(new Vector3(30, 0, 25));
            Assert.InRange(p.transform.position.z, 0, 21);
        }
    }

    /// <summary>Covered: a rival within distancia_seg, or a rival nearer the keeper's goal than the teammate.</summary>
    [Theory]
    [InlineData(-12, 8, false)]
    [InlineData(10, 12, true)]
    [InlineData(20, -8, true)]
    public void ElPorteroVeSiUnCompaneroEstaCubierto(float x, float z, bool cubierto)
    {
        Juego.Partido();
        Juego.Sitio("JugA2", x, z);
        // Rows: JugA2 at (-12, 8) leaves JugA1 free, while at (10, 12) or (20, -8) it covers him.
        Assert.Equal(cubierto, Juego.De<Portero>("Portero1").Cubierto(GameObject.Find("JugA1").transform));
    }

    /// <summary>Half the kicks go high; the other half go to JugA1 when both are free, and mostly high when both are covered.</summary>
    [Theory]
    [InlineData(-12, 0.5f, 0.5f, 0)]
    [InlineData(20, 0.875f, 0.07f, 0.054f)]
    public void ElSaqueDelPortero(float xRivales, float alto, float aA1, float aB1)
    {
        Juego.Partido();
        // Both rivals share one x: at -12 both teammates are free, and at 20 both are covered.
        Juego.Sitio("JugA2", xRivales, 0);
        Juego.Sitio("JugB2", xRivales, 20);
        Portero p = Juego.De<Portero>("Portero1");
        int[] saques = new int[3];
        // 4000 goal kicks, each sorted as high, along +z toward JugA1, or neither, and each count
        // checked within ±150: 0.875 gives 3350 to 3650.
        for (int i = 0; i < 4000; i++)
        {
            Balon().velocity = Vector3.zero;
            p.Saca();
            Vector3 v = Balon().velocity;
            saques[v.y > 1 ? 0 : v.z > 0 ? 1 : 2]++;
        }
        Assert.InRange(saques[0], 4000 * alto - 150, 4000 * alto + 150);
        Assert.InRange(saques[1], 4000 * aA1 - 150, 4000 * aA1 + 150);
        Assert.InRange(saques[2], 4000 * aB1 - 150, 4000 * aB1 + 150);
    }
}
