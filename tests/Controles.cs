/*
 * Drives the player's on-screen controls through simulated touches and checks what they do to the
 * chosen player and the ball. Each test builds a match with Mando, then sets Input.touches through
 * Juego.Tocar or directly. It then advances either a whole engine step with Motor.Paso or only the
 * controller's Update, and reads velocities, facing and GUI insets. The stick, pass, steal and
 * kick zones are hit by fixed screen coordinates on the default 800-pixel-wide screen that
 * Juego.Nuevo sets.
 */
using UnityEngine;
using Xunit;

public class Controles
{
    /// <summary>A match before kickoff, one frame on, so the side has handed control to a player.</summary>
    static Control Mando()
    {
        Juego.Partido();
        Motor.Paso();
        return Juego.De<Control>("controlador");
    }

    /// <summary>
    /// The ball is placed at height 0.5, the same height every test in this document uses for a
    /// ball resting on the pitch.
    /// </summary>
    static void Pelota(float x, float z)
    {
        GameObject.Find("Balon").transform.position = new Vector3(x, 0.5f, z);
    }

    [Fact]
    public void ElMandoEmpujaAlElegidoYTiraConLaPelotaCerca()
    {
        // The stick knob follows the finger with its 64-pixel inset centred on the touch: a touch
        // at (167, 107) gives an inset at 167 - 32 = 135 and 107 - 32 = 75.
        Control c = Mando();
        Rigidbody cuerpo = c.jugador.rigidbody;
        Juego.Tocar(167, 107, TouchPhase.Moved);
        Motor.Paso();
        Assert.True(cuerpo.velocity.x > 1);
        Assert.Equal(0, cuerpo.velocity.z, 3);
        Assert.Equal(new Rect(135, 75, 64, 64), c.yoistick.pixelInset);
        Vector3 p = c.jugador.transform.position;
        // Putting the ball 2 units along -x of the chosen player is what makes the later kick
        // touch count as a shot near the ball.
        Pelota(p.x - 2, p.z);
        Juego.Tocar(650, 40, TouchPhase.Ended);
        Motor.Paso();
        Assert.True(GameObject.Find("Balon").rigidbody.velocity.x < -15);
    }

    /// <summary>The stick pushes past a 3 px dead zone, and only while each axis is under the cap.</summary>
    [Theory]
    [InlineData(2, 0, false)]
    [InlineData(60, 9, true)]
    [InlineData(60, 10, false)]
    [InlineData(-60, -10, false)]
    public void ElPaloTieneZonaMuertaYTope(float dedo, float velocidad, bool empuja)
    {
        Control c = Mando();
        Rigidbody cuerpo = c.jugador.rigidbody;
        // The starting z speed is the value the cap is tested against: 9 is under the cap, and 10
        // or -10 reaches it, so the stick must leave the speed unchanged.
        cuerpo.velocity = new Vector3(0, 0, velocidad);
        // The stick rests at y = 107, so the finger offset is just dedo: 2 px stays inside the
        // dead zone and ±60 px is a full push along z.
        Juego.Tocar(107, 107 + dedo, TouchPhase.Moved);
        // Only the controller's Update runs here, so physics cannot change the velocity between
        // the push and the check.
        c.Update();
        Assert.Equal(empuja, cuerpo.velocity.z != velocidad);
    }

    [Theory]
    [InlineData(20, false)]
    [InlineData(40, true)]
    public void ElPaseEsRasoCercaYAltoLejos(float separacion, bool alto)
    {
        Control c = Mando();
        Vector3 p = c.jugador.transform.position;
        // The teammate is set 20 or 40 units along -x of the chosen player, and the pass is
        // expected to go along -x either way, low at 20 and lofted at 40.
        c.jugador_no.transform.position = p - Vector3.right * separacion;
        Pelota(p.x - 1, p.z);
        Juego.Tocar(740, 40, TouchPhase.Ended);
        c.Update();
        Vector3 v = GameObject.Find("Balon").rigidbody.velocity;
        Assert.True(v.x < -1);
        Assert.Equal(alto, v.y > 1);
    }

    /// <summary>The steal pulls the ball only inside the ring around the point 2 units along -x of the player.</summary>
    [Theory]
    [InlineData(-4, true)]
    [InlineData(-2, false)]
    [InlineData(-6, false)]
    public void RobarAtraeLaPelotaDelAnillo(float x, bool atrae)
    {
        Control c = Mando();
        Vector3 p = c.jugador.transform.position;
        Pelota(p.x + x, p.z);
        // A stationary touch at (695, 130) holds the steal button; the ball should gain speed
        // toward +x, back toward the player, only in the -4 row.
        Juego.Tocar(695, 130, TouchPhase.Stationary);
        c.Update();
        Assert.Equal(atrae, GameObject.Find("Balon").rigidbody.velocity.x > 1);
    }

    [Fact]
    public void ConDosDedosLaMitadIzquierdaEsElPaloYLosBotonesSeEncienden()
    {
        Control c = Mando();
        // One finger on the right half at the pass button and one on the left half on the stick,
        // listed in that order, to check that the stick is picked by screen half and not by touch
        // order.
        Input.touches = new Touch[]
        {
            new Touch { position = new Vector2(740, 40), phase = TouchPhase.Moved },
            new Touch { position = new Vector2(107, 167), phase = TouchPhase.Moved },
        };
        c.Update();
        Assert.True(c.jugador.rigidbody.velocity.z > 1);
        // Alpha 0.99 marks the pass button as lit while touched; after the release it drops to 0.4
        // and the stick to 0.3.
        Assert.Equal(0.99f, c.pass.color.a);
        Input.touches = new Touch[0];
        c.Update();
        Assert.Equal(new[] { 0.4f, 0.3f }, new[] { c.pass.color.a, c.yoistick.color.a });
        // With no touches the knob returns to its rest inset x of 75, the same rest position the
        // first test starts from.
        Assert.Equal(75, c.yoistick.pixelInset.x);
    }

    [Fact]
    public void ElElegidoMiraALaPelota()
    {
        Control c = Mando();
        // The ball is set 5 units along both +x and +z of the player, so facing it means a forward
        // vector with equal x and z and no y.
        Pelota(c.jugador.transform.position.x + 5, c.jugador.transform.position.z + 5);
        c.Update();
        Vector3 f = c.jugador.transform.forward;
        Assert.Equal(f.x, f.z, 3);
        Assert.Equal(0, f.y, 3);
    }

    [Fact]
    public void EnPantallasGrandesLosMandosCrecen()
    {
        Juego.Nuevo(5);
        // The width is changed after Juego.Nuevo, which resets it to 800, and before the scene is
        // built, so the controls lay out for a 1200-pixel screen.
        Screen.width = 1200;
        Program.Partido(5);
        Motor.Arrancar();
        Control c = Juego.De<Control>("controlador");
        Assert.Equal(new Rect(-370, 5, 160, 160), c.kick.pixelInset);
        Assert.Equal(new Rect(150, 150, 128, 128), c.yoistick.pixelInset);
        Assert.Equal(new Rect(5, 5, 410, 410), c.marco.pixelInset);
    }
}
