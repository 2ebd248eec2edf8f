using UnityEngine;

[System.Serializable]
public class Balon : MonoBehaviour
{
    public static int m1;//GOLES EN P1, CONTRA EL BUENO
    public static int m2;//GOLES EN P2, DEL BUENO
    public int owner;//1=BUENO 2=MALO: EL PORTERO QUE LO TIENE EN LA MANO
    public Vector3 balon_suelo;//PUNTO DEL SUELO BAJO EL BALON
    public float ancho_porteria;//ANCHO DE LA PORTERIA ENTRE LOS POSTES
    public float multi_pase;//VELOCIDAD DEL PASE POR UNIDAD DE FUERZA Y DE DISTANCIA
    public float multi_alto;//VELOCIDAD DE SUBIDA POR UNIDAD DE ALTURA
    public float alcance_alto;//DISTANCIA DEL PASE ALTO SIN DESTINO
    public float multi_disp;//VELOCIDAD DEL DISPARO POR UNIDAD DE FUERZA
    public float desvio;//DESVIO MAXIMO DEL DISPARO CON PUNTERIA 0
    private Transform p1;//PORTERIA DEL BUENO
    private Transform p2;//PORTERIA DEL MALO
    private Vector3 centro;//PUNTO DE SAQUE

    public Balon()
    {
        this.ancho_porteria = 14f;
        this.multi_pase = 1.5f;
        this.multi_alto = 0.4f;
        this.alcance_alto = 30f;
        this.multi_disp = 8f;
        this.desvio = 12f;
    }

    public virtual void Start()
    {
        this.p1 = GameObject.Find("P1").transform;
        this.p2 = GameObject.Find("P2").transform;
        this.centro = this.transform.position;
    }

    /// <summary>
    /// Counts a goal once the ball is past a goal line between the posts (P1 lies on the +x side,
    /// P2 on the -x side), then keeps the ground point current.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if ((this.transform.position.x > this.p1.position.x) && this.EntrePostes(this.p1))
        {
            Balon.m1++;
            this.Saque();
        }
        else
        {
            if ((this.transform.position.x < this.p2.position.x) && this.EntrePostes(this.p2))
            {
                Balon.m2++;
                this.Saque();
            }
        }

        this.balon_suelo = this.transform.position;
        this.balon_suelo.y = 0;
    }

    public virtual bool EntrePostes(Transform porteria)
    {
        return Mathf.Abs(this.transform.position.z - porteria.position.z) < (this.ancho_porteria / 2);
    }

    /// <summary>
    /// After a goal the ball rests on the centre spot and every field player goes back to its start.
    /// </summary>
    public virtual void Saque()
    {
        this.transform.position = this.centro;
        this.rigidbody.velocity = Vector3.zero;
        this.owner = 0;
        ((Jugador)GameObject.Find("JugA1").GetComponent(typeof(Jugador))).Recoloque();
        ((Jugador)GameObject.Find("JugB1").GetComponent(typeof(Jugador))).Recoloque();
        ((Jugador)GameObject.Find("JugA2").GetComponent(typeof(Jugador))).Recoloque();
        ((Jugador)GameObject.Find("JugB2").GetComponent(typeof(Jugador))).Recoloque();
    }

    /// <summary>
    /// Along the ground: the farther the destination and the larger fuerza, the faster.
    /// </summary>
    public virtual void Pase(Transform destino, float fuerza)
    {
        Vector3 camino = (destino.position - this.transform.position);
        camino.y = 0;
        this.rigidbody.velocity = (this.rigidbody.velocity + ((camino * fuerza) * this.multi_pase));
    }

    /// <summary>
    /// A lofted ball toward destino, or with no destino up the field away from equipo's own goal
    /// (side 1 toward -x, side 2 toward +x). altura sets how fast it rises; gravity brings it down.
    /// </summary>
    public virtual void PaseAlto(Transform destino, float fuerza, int equipo, float altura)
    {
        Vector3 camino;
        if ((destino != null))
            camino = (destino.position - this.transform.position);
        else
        {
            if ((equipo == 1))
                camino = (Vector3.right * -this.alcance_alto);
            else
                camino = (Vector3.right * this.alcance_alto);
        }

        camino.y = 0;
        Vector3 vel = ((camino * fuerza) * this.multi_pase);
        vel.y = (altura * this.multi_alto);
        this.rigidbody.velocity = (this.rigidbody.velocity + vel);
    }

    /// <summary>
    /// A shot at the goal, off its centre by a random amount that shrinks as punteria grows.
    /// </summary>
    public virtual void Disparo(Transform porteria, float fuerza, int punteria)
    {
        Vector3 blanco = porteria.position;
        blanco.z = (blanco.z + (Random.Range(-this.desvio, this.desvio) / (1 + punteria)));
        Vector3 camino = (blanco - this.transform.position);
        camino.y = 0;
        this.rigidbody.velocity = (this.rigidbody.velocity + ((camino.normalized * fuerza) * this.multi_disp));
    }
}
