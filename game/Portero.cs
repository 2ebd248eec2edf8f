/*
 * Drives a goalkeeper: each physics step it reads the ball's Balon component and either tracks the
 * ball or, after catching it, throws it back into play. Start picks teammates, opponents and goal
 * from the object's tag, and the side number yo then mirrors every direction. Atento slides the
 * keeper along its goal line toward the ball's ground point and takes possession when close
 * enough. A collision with the ball stops it and raises saque, and the next step in which this
 * side owns the ball runs Saca, which uses Cubierto to choose between a ground pass to a free
 * teammate and a high kick.
 */
using UnityEngine;

[System.Serializable]
public class Portero : MonoBehaviour
{
    private Transform a1;//JUGADOR A1
    private Transform b1;//JUGADOR B1
    private Transform a2;//JUGADOR A2
    private Transform b2;//JUGADOR B2
    private Transform balon;//BALON
    private Transform porteria;//PORTERIA
    private int yo;//1=BUENO 2=MALO
    public float distancia_seg;//DISTANCIA SEGURA
    public float agarre;//DISTANCIA DE AGARRE DEL BALON
    public float rapidezGiro;//RAPIDEZ DE GIRO SEGUN DIFICULTAD
    public float fuerza_pase;//FUERZA DE PASE SEGUN DIFICULTAD
    private bool saque;//VERDADERO: HACE UN SAQUE ENSEGUIDA, FALSO: PASA POR DONDE ES NORMAL

    /// <summary>
    /// Default tuning values; for the side tagged Bueno, Start replaces rapidezGiro and fuerza_pase
    /// with skill-scaled ones, while the other side keeps these.
    /// </summary>
    public Portero()
    {
        this.distancia_seg = 8f;
        this.agarre = 6f;
        this.rapidezGiro = 0.04f;
        this.fuerza_pase = 0.4f;
    }

    public virtual void Start()
    {
        // a1 and b1 always hold this keeper's teammates and a2 and b2 its opponents, so both sides
        // look up the same four objects with the roles swapped.
        if ((this.tag == "Bueno"))
        {
            this.yo = 1;
            this.a1 = GameObject.Find("JugA1").transform;
            this.b1 = GameObject.Find("JugB1").transform;
            this.a2 = GameObject.Find("JugA2").transform;
            this.b2 = GameObject.Find("JugB2").transform;
            this.porteria = GameObject.Find("P1").transform;
            // Scales with the third skill value; for habilidades[2] = 5, rapidezGiro = 0.025 +
            // 0.085 = 0.11 and fuerza_pase = 0.35 + 0.03 = 0.38.
            this.rapidezGiro = (0.025f + (Global.habilidades[2] * 0.017f));
            this.fuerza_pase = (0.35f + (Global.habilidades[2] * 0.006f));
        }
        else
        {
            this.yo = 2;
            this.a1 = GameObject.Find("JugA2").transform;
            this.b1 = GameObject.Find("JugB2").transform;
            this.a2 = GameObject.Find("JugA1").transform;
            this.b2 = GameObject.Find("JugB1").transform;
            this.porteria = GameObject.Find("P2").transform;
        }

        this.balon = GameObject.Find("Balon").transform;
    }

    public virtual void FixedUpdate()
    {
        // Owners 1 and 2 match yo, and any other owner value also takes the Atento path, so Saca
        // runs only when this keeper's own side owns the ball and saque is set.
        if (this.yo == 1)
        {
            //si lo tengo el malo
            if ((((Balon)this.balon.GetComponent(typeof(Balon))).owner == 2))
            {
                this.Atento(((Balon)this.balon.GetComponent(typeof(Balon))).balon_suelo);
            }
            else
            {
                if ((((Balon)this.balon.GetComponent(typeof(Balon))).owner == 1))
                {
                    //y es saque
                    if (this.saque)
                    {
                        this.Saca();
                    }
                    else
                    {
                        //voy por donde es normal
                        this.Atento(((Balon)this.balon.GetComponent(typeof(Balon))).balon_suelo);
                    }
                }
                else
                {
                    //voy por donde es normal
                    this.Atento(((Balon)this.balon.GetComponent(typeof(Balon))).balon_suelo);
                }
            }
        }
        else
        {
            if ((((Balon)this.balon.GetComponent(typeof(Balon))).owner == 1))
            {
                this.Atento(((Balon)this.balon.GetComponent(typeof(Balon))).balon_suelo);
            }
            else
            {
                if ((((Balon)this.balon.GetComponent(typeof(Balon))).owner == 2))
                {
                    //y es saque
                    if (this.saque)
                    {
                        this.Saca();
                    }
                    else
                    {
                        //voy por donde es normal
                        this.Atento(((Balon)this.balon.GetComponent(typeof(Balon))).balon_suelo);
                    }
                }
                else
                {
                    //voy por donde es normal
                    this.Atento(((Balon)this.balon.GetComponent(typeof(Balon))).balon_suelo);
                }
            }
        }
    }

    public virtual void Atento(Vector3 foco)
    {
        // The target copies foco but has x pinned to this side's goal line, so the keeper moves
        // only across the goal toward the ball.
        Vector3 forigen = foco;

        if ((this.yo == 1))
            forigen.x = 37f;

        if ((this.yo == 2))
            forigen.x = -37f;

        //me quedo mirándolo
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation((foco - this.transform.position)), this.rapidezGiro);
        // Inside the band -20 < z < 20 the keeper eases a fraction rapidezGiro of the way to the
        // target each step; outside it, the keeper is snapped back to plus or minus 19.99 and does
        // not move toward the target that step.
        if ((this.transform.position.z > -20f) && (this.transform.position.z < 20f))
        {
            this.transform.position = Vector3.Lerp(this.transform.position, forigen, this.rapidezGiro);
        }
        else
        {
            if ((this.transform.position.z <= -20f))
            {
                Vector3 temp = this.transform.position;
                temp.z = -19.99f;
                this.transform.position = temp;
            }
            else
            {
                if ((this.transform.position.z >= 20f))
                {
                    Vector3 temp = this.transform.position;
                    temp.z = 19.99f;
                    this.transform.position = temp;
                }
            }
        }

        // Height is forced to 2.35 after every move, so the y of foco never lifts the keeper.
        Vector3 temp2 = this.transform.position;
        temp2.y = 2.35f;
        this.transform.position = temp2;

        // Closeness alone grants possession: with agarre 6, a ball 5 units away becomes this
        // side's, which on a later step leads to Saca if saque is set.
        if ((Vector3.Distance(this.transform.position, foco) < this.agarre))
        {
            ((Balon)this.balon.GetComponent(typeof(Balon))).owner = this.yo;
        }
    }//Atento()

    public virtual void Saca()
    {
        //lo pongo justo delante de mi para que no lo pase nadie
        if ((this.yo == 1))
            this.balon.position = (this.transform.position - (Vector3.right * 3));

        if ((this.yo == 2))
            this.balon.position = (this.transform.position + (Vector3.right * 3));

        //aleatorio de 2 a 3
        int r = UnityEngine.Random.Range(2, 4);

        //la tira alta
        if ((r == 3))
        {
            if ((this.yo == 1))
                ((Balon)this.balon.GetComponent(typeof(Balon))).PaseAlto(null, (this.fuerza_pase / 1.2f), 1, 40f);

            if ((this.yo == 2))
                ((Balon)this.balon.GetComponent(typeof(Balon))).PaseAlto(null, (this.fuerza_pase / 1.2f), 2, 40f);
        }
        else
        {
            // Passes to a1 when both teammates are uncovered, or otherwise with a 1-in-7 chance,
            // since Range(1, 8) yields 1 to 7.
            if ((((this.Cubierto(this.a1) == false) && (this.Cubierto(this.b1) == false)) || (UnityEngine.Random.Range(1, 8) == 3)))
            {
                ((Balon)this.balon.GetComponent(typeof(Balon))).Pase(this.a1, this.fuerza_pase);
            }
            else
            {
                // Passes to b1 when it is free, and otherwise with a 1-in-8 chance; failing that, a
                // slightly weaker high kick.
                if (((this.Cubierto(this.b1) == false) || (UnityEngine.Random.Range(1, 9) == 3)))
                {
                    ((Balon)this.balon.GetComponent(typeof(Balon))).Pase(this.b1, this.fuerza_pase);
                }
                else
                {
                    //la tira alta
                    if ((this.yo == 1))
                        ((Balon)this.balon.GetComponent(typeof(Balon))).PaseAlto(null, (this.fuerza_pase / 1.3f), 1, 40f);

                    if ((this.yo == 2))
                        ((Balon)this.balon.GetComponent(typeof(Balon))).PaseAlto(null, (this.fuerza_pase / 1.3f), 2, 40f);
                }
            }
        }

        // Clearing the flag makes the throw happen once per catch; the keeper then tracks the ball
        // again until the next collision.
        this.saque = false;
    }

    /// <summary>
    /// A teammate counts as covered when either opponent stands within distancia_seg of it, or when
    /// it lies past either opponent along x in the direction this side plays out.
    /// </summary>
    public virtual bool Cubierto(Transform j)
    {
        if (((Vector3.Distance(j.position, this.a2.position) < this.distancia_seg) || (Vector3.Distance(j.position, this.b2.position) < this.distancia_seg)))
        {
            return true;
        }

        if ((this.yo == 1))
        {
            if (((j.position.x < this.a2.position.x) || (j.position.x < this.b2.position.x)))
            {
                return true;
            }
        }

        if ((this.yo == 2))
        {
            if (((j.position.x > this.a2.position.x) || (j.position.x > this.b2.position.x)))
            {
                return true;
            }
        }

        return false;
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        // Only an object named Balon counts; zeroing its velocity leaves it where it hit, and
        // saque makes the next step in which this side owns the ball throw it.
        if ((col.collider.name == "Balon"))
        {
            col.collider.rigidbody.velocity = Vector3.zero;
            this.saque = true;
        }
    }

    public virtual void Main()
    {
    }
}
