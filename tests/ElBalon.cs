/*
 * Checks the ball component directly: the velocity its pass, lofted pass and shot calls produce,
 * the goal bookkeeping after a goal, and the shadow object that follows it. Every test starts from
 * a fresh cup match through Juego.Partido. The goal counts Balon.m1 and Balon.m2 are static, so
 * they carry over unless Juego.Nuevo clears them. Some checks call methods on the ball by hand,
 * others let one Motor.Paso run physics and scripts.
 */
using UnityEngine;
using Xunit;

public class ElBalon
{
    static Balon Pelota()
    {
        return Juego.De<Balon>("Balon");
    }

    [Fact]
    public void PasesYTirosSalenConLaFuerzaYElDestinoDados()
    {
        Juego.Partido();
        Balon b = Pelota();
        Transform a1 = GameObject.Find("JugA1").transform;
        // A ground pass to JugA1 with 0.5 is expected to give exactly (9, 0, 6), so any change to
        // how a pass picks its speed or aim shows up here.
        b.Pase(a1, 0.5f);
        Vector3 v = b.rigidbody.velocity;
        Assert.Equal(new[] { 9f, 0, 6 }, new[] { v.x, v.y, v.z });
        // The velocity is zeroed before each call so the next assertion sees only what that call
        // sets.
        b.rigidbody.velocity = Vector3.zero;
        b.PaseAlto(a1, 0.5f, 1, 20);
        Assert.Equal(new[] { 9f, 8, 6 }, new[] { b.rigidbody.velocity.x, b.rigidbody.velocity.y, b.rigidbody.velocity.z });
        b.rigidbody.velocity = Vector3.zero;
        // With a null target the lofted pass is still expected to go fast along -x with an upward
        // speed of 16 in the third-argument-1 case, and along +x when that argument is 2.
        b.PaseAlto(null, 0.5f, 1, 40);
        Assert.True(b.rigidbody.velocity.x < -20 && b.rigidbody.velocity.y == 16);
        b.rigidbody.velocity = Vector3.zero;
        b.PaseAlto(null, 0.5f, 2, 40);
        Assert.True(b.rigidbody.velocity.x > 20);
        for (int i = 0; i < 200; i++)
        {
            b.rigidbody.velocity = Vector3.zero;
            // The last argument alternates between 0 on even passes and 1000 on odd ones, 100
            // shots of each.
            b.Disparo(GameObject.Find("P2").transform, 3, i % 2 == 0 ? 0 : 1000);
            v = b.rigidbody.velocity;
            // Whatever the aim, the shot speed must come out at 24.
            Assert.Equal(24, v.magnitude, 3);
            // -39 * v.z / v.x is the sideways drift per 39 units of travel along x: within 12
            // either way for the 0 shots and within 0.02 for the 1000 shots.
            Assert.InRange(-39 * v.z / v.x, i % 2 == 0 ? -12 : -0.02f, i % 2 == 0 ? 12 : 0.02f);
        }
    }

    /// <summary>m1 counts goals into P1 (+x), m2 into P2 (-x); wide of a post is no goal.</summary>
    [Theory]
    [InlineData(39.5f, 6, 1, 0)]
    [InlineData(-39.5f, -6, 0, 1)]
    [InlineData(39.5f, 8, 0, 0)]
    public void UnGolSeCuentaYSeSacaDelCentro(float x, float z, int m1, int m2)
    {
        Juego.Partido();
        // JugA2 is moved away first so the later check that it sits at x = -12 can only pass if
        // the goal resets it there.
        Transform a2 = Juego.Sitio("JugA2", 5, 5);
        Pelota().transform.position = new Vector3(x, 0.5f, z);
        // The ball is pushed outward with the same value as its x, so one step carries it further
        // past the line it already sits at.
        Pelota().rigidbody.velocity = new Vector3(x, 0, 0);
        Motor.Paso();
        Assert.Equal(new[] { m1, m2 }, new[] { Balon.m1, Balon.m2 });
        // After a goal the ball is back at x = 0, JugA2 at x = -12, the owner is 0 and balon_suelo
        // is zero; with no goal none of these must hold.
        Assert.Equal(m1 + m2 == 1, Pelota().transform.position.x == 0);
        Assert.Equal(m1 + m2 == 1, a2.position.x == -12);
        Vector3 suelo = Pelota().balon_suelo;
        Assert.Equal(m1 + m2 == 1, Pelota().owner == 0 && suelo.x == 0 && suelo.y == 0 && suelo.z == 0);
    }

    [Fact]
    public void LaSombraSigueAlBalonYCreceConLaAltura()
    {
        Juego.Partido();
        Transform sombra = GameObject.Find("Sombra").transform;
        Pelota().transform.position = new Vector3(5, 11, -3);
        // One step lets the shadow catch up with the ball at height 11, giving a scale of 0.3 + 11
        // / 22 = 0.8 on x and z.
        Motor.Paso();
        Vector3 p = Pelota().transform.position;
        Assert.Equal(new[] { p.x, 0.1f, p.z }, new[] { sombra.position.x, sombra.position.y, sombra.position.z });
        Assert.Equal(0.3f + p.y / 22, sombra.localScale.x, 5);
        Assert.Equal(0.3f + p.y / 22, sombra.localScale.z, 5);
        Pelota().transform.position = Vector3.zero;
        // Calling the shadow's Update directly with the ball at the origin gives 0.01, not the 0.3
        // the height formula gives at y = 0.
        Juego.De<Sombra>("Sombra").Update();
        Assert.Equal(new[] { 0.01f, 0.01f }, new[] { sombra.localScale.x, sombra.localScale.z });
    }
}
