// The engine's part, played in code for the start (a stand-in, not the engine): it wakes and starts the
// scripts, runs their coroutines, calls Update and FixedUpdate, moves the bodies and tells the ball's
// touches to both sides.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Motor
{
    public const float paso = 0.02f;//SEGUNDOS REALES POR FOTOGRAMA Y PASO DE FISICA
    const float radio_balon = 0.5f;
    const float alcance = 1.8f;//DISTANCIA DE CONTACTO DEL BALON CON UN CUERPO
    const float largo = 42f, ancho = 20f;//PAREDES DEL CAMPO

    class Rutina { public MonoBehaviour dueno; public IEnumerator pasos; public float hasta; }
    static List<Rutina> rutinas = new List<Rutina>();
    static HashSet<Component> iniciados = new HashSet<Component>();
    static HashSet<GameObject> tocando = new HashSet<GameObject>();

    /// <summary>Drops the objects that were not kept, with their coroutines, and opens the level.</summary>
    public static void Escena(int nivel)
    {
        GameObject.all.RemoveAll(g => !g.keptOnLoad);
        rutinas.RemoveAll(r => !GameObject.all.Contains(r.dueno.gameObject));
        tocando.Clear();
        Application.loadedLevel = nivel;
        Application.requestedLevel = null;
    }

    public static GameObject Crear(string nombre, Vector3 lugar, params System.Type[] tipos)
    {
        GameObject g = new GameObject(nombre);
        g.transform.position = lugar;
        foreach (System.Type t in tipos) g.AddComponent(t);
        return g;
    }

    /// <summary>Awake, then Start, once for each script that has not had them.</summary>
    public static void Arrancar()
    {
        List<Component> nuevos = new List<Component>();
        foreach (GameObject g in GameObject.all)
            foreach (Component c in g.components)
                if (iniciados.Add(c)) nuevos.Add(c);
        foreach (Component c in nuevos) Llamar(c, "Awake", null);
        foreach (Component c in nuevos) Llamar(c, "Start", null);
    }

    /// <summary>One frame: FixedUpdate and the bodies (while time runs), Update, then the coroutines.</summary>
    public static void Paso()
    {
        Time.deltaTime = paso * Time.timeScale;
        Time.time += Time.deltaTime;
        if (Time.deltaTime > 0)
        {
            Enviar("FixedUpdate");
            Mover();
        }
        Enviar("Update");
        foreach (Rutina r in rutinas.ToArray())
            if (Time.time >= r.hasta) Seguir(r);
        Input.keysUp.Clear();
    }

    static void Enviar(string mensaje, GameObject solo = null, object arg = null)
    {
        foreach (GameObject g in GameObject.all.ToArray())
            if (g.active && (solo == null || g == solo))
                foreach (Component c in g.components.ToArray())
                    Llamar(c, mensaje, arg);
    }

    static void Llamar(Component c, string mensaje, object arg)
    {
        if (!(c is MonoBehaviour)) return;
        MethodInfo m = c.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m == null) return;
        object hecho = m.Invoke(c, arg == null ? null : new object[] { arg });
        if (hecho is IEnumerator)
        {
            Rutina r = new Rutina { dueno = (MonoBehaviour)c, pasos = (IEnumerator)hecho };
            rutinas.Add(r);
            Seguir(r);
        }
    }

    static void Seguir(Rutina r)
    {
        if (!r.pasos.MoveNext()) rutinas.Remove(r);
        else r.hasta = r.pasos.Current is WaitForSeconds ? Time.time + ((WaitForSeconds)r.pasos.Current).seconds : Time.time;
    }

    /// <summary>
    /// Moves each body by its velocity with some drag, inside the field's walls; the ball also falls
    /// and bounces on the ground at y = 0, and is pushed by the players it touches.
    /// </summary>
    static void Mover()
    {
        GameObject balon = GameObject.Find("Balon");
        float dt = Time.deltaTime;
        foreach (GameObject g in GameObject.all)
        {
            Rigidbody rb = g.rigidbody;
            if (!g.active || rb == null) continue;
            if (g == balon) rb.velocity.y -= 9.81f * dt; else rb.velocity.y = 0;
            rb.velocity = rb.velocity * (1 - (g == balon ? 0.5f : 3f) * dt);
            Vector3 p = g.transform.position + rb.velocity * dt;
            if (Mathf.Abs(p.x) > largo) { p.x = Mathf.Clamp(p.x, -largo, largo); rb.velocity.x *= -0.5f; }
            if (Mathf.Abs(p.z) > ancho) { p.z = Mathf.Clamp(p.z, -ancho, ancho); rb.velocity.z *= -0.5f; }
            if (g == balon && p.y < radio_balon) { p.y = radio_balon; rb.velocity.y *= -0.5f; }
            g.transform.position = p;
        }
        if (balon == null) return;
        foreach (GameObject g in GameObject.all.ToArray())
        {
            if (g == balon || !g.active || g.GetComponent<Collider>() == null) continue;
            Vector3 d = balon.transform.position - g.transform.position;
            d.y = 0;
            bool toca = d.magnitude < alcance && balon.transform.position.y < 2 * g.transform.position.y + radio_balon;
            if (!toca) { tocando.Remove(g); continue; }
            if (g.rigidbody != null) Empujar(balon, g, d);
            if (tocando.Add(g))
            {
                Enviar("OnCollisionEnter", g, new Collision { collider = balon.GetComponent<Collider>() });
                Enviar("OnCollisionEnter", balon, new Collision { collider = g.GetComponent<Collider>() });
            }
        }
    }

    /// <summary>The ball is put back at the body's edge and bounces off it.</summary>
    static void Empujar(GameObject balon, GameObject cuerpo, Vector3 d)
    {
        Vector3 n = d.normalized;
        if (n.magnitude == 0) n = cuerpo.transform.forward;
        Vector3 p = cuerpo.transform.position + n * alcance;
        p.y = balon.transform.position.y;
        balon.transform.position = p;
        Rigidbody rb = balon.rigidbody;
        Vector3 rel = rb.velocity - cuerpo.rigidbody.velocity;
        float contra = rel.x * n.x + rel.z * n.z;
        if (contra < 0) rb.velocity = rb.velocity - n * (1.5f * contra);
    }
}
