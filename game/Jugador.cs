/*
 * Drives one outfield player in a two-a-side match. Inicializar finds the teammate, rivals,
 * keepers and target goal by scene object names, based on the "Bueno" tag and the player's own
 * name, and sets its stats from Global.habilidades. Each physics step, a player that is not
 * user-controlled (Elegido) passes, shoots, runs at goal, presses the ball or drifts to a random
 * spot, using the ball's Balon methods. It then stays upright, hands control between the two
 * "Bueno" players through the Control component on "controlador", and picks a run or idle
 * animation. Driving forces apply only while PartidoManager.pitido is true and each horizontal
 * velocity axis is under the cap.
 */
using UnityEngine;

[System.Serializable]
	public class Jugador : MonoBehaviour {
	
	// variables privadas
	private Transform amigo, enemigoA, enemigoB, portero1, portero2, balon, porteria;
	/// <summary>
	/// 1 for the "Bueno" side, 2 for the other; it is passed to Balon.PaseAlto as the side number.
	/// </summary>
	private int yo;
	
	// variables publicas
		
	public float distancia_seg=6; 
	/// <summary>
	/// Recoloque moves the player back to this point.
	/// </summary>
	public Vector3 Pos_Ini;
	public float rapidezGiro = 0.04f;   
	public float fuerza_pase=0.4f;
	public float fuerza_correr=4;
	public float multi_vel=1;
	public float MaxVel;
	public float fuerza_disp=100;
	public int punteria;
	/// <summary>
	/// PuedoTirar refuses until Time.time passes this value, so no shot is allowed in the first two
	/// seconds.
	/// </summary>
	private float descanso_tiro=2;
	/// <summary>
	/// Set to 1 when the ball is touched; only Pasa clears it.
	/// </summary>
	private int toque;
	private bool centro;
	public bool Elegido;
	/// <summary>
	/// The marker that floats over the player under user control.
	/// </summary>
	private Transform indicador;
	private float tiempo_desmarque;
	private Vector3 punto_medio;	


	public virtual void  Start (){Inicializar();	
}

		
		// se ejecuta en cada paso de fisica
	public virtual void  FixedUpdate () {
	// The controlled player uses a 5.5 cover radius and the others use 5, replacing the 1.2 set in
	// Inicializar from the first step.
	if (Elegido) { 
	indicador.position = transform.position+Vector3.up*6;
	distancia_seg=5.5f; }
	else distancia_seg=5;	
	
	// A cornered AI player near the ball clears it with an untargeted high pass.
	if (!Elegido && Acorralado() && Vector3.Distance(transform.position,balon.transform.position)<4.5f) Pasa(3);
	
	// tengo la posesion del balon
	if (toque!=0 && !Elegido)
	{
	// PASE
	// a veces, si el amigo esta desmarcado, hago el pase al amigo
	if (!Cubierto(amigo) && Random.Range(0,3)==1) Pasa(1);
	else
		{
	// si estoy en una posicion para rematar
		if (APuerta() && balon.transform.position.y<3.5f && Random.Range(0,20)>10 && PuedoTirar()) Tira(false);
	// a veces, si el portero esta desmarcado, le paso el balon
		else if (!Cubierto(portero1)&& Random.Range(0,6)==1) {
	
		// Passes back to the player's own keeper.
		Pasa(2);
	
					}
	//	si no hemos hecho nada me viro y corro hacia la porteria pisando el acelerador
	else Correr();
	}
	}
	// si estoy cerca de la porteria rival y del balon, tiro
	if (!Elegido && Vector3.Distance(portero2.transform.position,transform.position)<16 &&	Vector3.Distance(transform.position,balon.transform.position)<4.5f && PuedoTirar()  ) Tira(false); 
	
	// The player presses unless it is within 6 of the rival keeper; otherwise it drifts to open
	// space. Correr in the branch above can add force in the same step.
	if (!Elegido && YoPresiono() && Vector3.Distance(portero2.transform.position,transform.position)>6) Presion();
	else if (!Elegido) Desmarque();
		// mantengo al jugador derecho
		
		
		Vector3 giro = transform.rotation.eulerAngles;
		// Clearing the x and z tilt leaves only the heading, so collisions cannot tip the body
		// over.
		giro.x = 0;
		transform.rotation = Quaternion.Euler(giro);
		giro = transform.rotation.eulerAngles;
		giro.z = 0;
		transform.rotation = Quaternion.Euler(giro);
	// The velocity checks compare against MaxVel*multi_vel, so the multiplier counts twice: speed
	// level 0 gives multi_vel 0.9, MaxVel 10.8 and a cap of 9.72.
	MaxVel = 12*multi_vel;	
	BalonQuien();
		
		if (rigidbody.velocity.magnitude>0.2f){
		// The run clip plays at normal rate at 13 units per second and scales linearly with speed.
		transform.FindChild("jugador").animation["run"].speed = rigidbody.velocity.magnitude/13;
		transform.FindChild("jugador").animation.Play("run");
		}
		
		else {
		transform.FindChild("jugador").animation["idle"].speed = 1;
		transform.FindChild("jugador").animation.Play("idle");
		}		
		
		
		
	}
	
	/// <summary>
	/// Each call turns the player by the fraction rapidezGiro of the remaining angle, so with 0.25
	/// it closes a quarter of the gap per step.
	/// </summary>
	public virtual void  Atento ( Vector3 foco   ){
// el jugador se vira hacia el foco
	 transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (foco - transform.position), rapidezGiro); 
	}
	
	/// <summary>
	/// urgencia 1 sends a high pass to the teammate (side 2 at a quarter of side 1's force), 2
	/// sends a ground pass to the own keeper, 3 sends an untargeted weak lob, and 4 sends a strong
	/// ground pass to the teammate; any value clears possession.
	/// </summary>
	public virtual void  Pasa ( int urgencia    ){
	
	if (urgencia==1){
	if (yo==1) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).PaseAlto( amigo.transform, fuerza_pase/1, 1,22);
	if (yo==2) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).PaseAlto( amigo.transform, fuerza_pase/4, 2,22);	
	}
	else if (urgencia==2) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).Pase( portero1, fuerza_pase/ 7 );
	else if (urgencia==3){
	if (yo==1) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).PaseAlto( null, fuerza_pase/13,1,15 );
	if (yo==2) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).PaseAlto( null, fuerza_pase/13,2,15 );
	}
	if (urgencia==4) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).Pase( amigo, fuerza_pase*1.5f );
	toque = 0;	
	
	}
	
	/// <summary>
	/// With modo true the shot is taken only when no rival is within distancia_seg; with false it
	/// is always taken.
	/// </summary>
	public virtual void  Tira ( bool modo  ){
	if (modo && !Cubierto(transform)) ( ( Balon) balon.GetComponent( typeof( Balon) ) ).Disparo( porteria.transform, fuerza_disp, punteria );
	else if (!modo) (( Balon) balon.GetComponent( typeof( Balon) ) ).Disparo(porteria.transform, fuerza_disp, punteria  );
	}
	
	public virtual void  Centra (  ){
	( ( Balon) balon.GetComponent( typeof( Balon) ) ).PaseAlto( amigo, fuerza_pase*1.4f,1,20 ); 
	}
	
	/// <summary>
	/// True when either rival is closer than distancia_seg to j.
	/// </summary>
	public virtual bool Cubierto ( Transform j   ){
	return ( Vector3.Distance( j.position, enemigoA.position ) < distancia_seg || Vector3.Distance( j.position, enemigoB.position ) < distancia_seg ); 
	}
	
	public virtual bool Acorralado (  ){
	// Cornered: near a touch line (|z| above 18) with either rival within distancia_seg.
	return ( transform.position.z>18 || transform.position.z<-18 ) && ( Vector3.Distance( transform.position, enemigoA.position ) < distancia_seg || Vector3.Distance( transform.position, enemigoB.position ) < distancia_seg ); 
	}
	
	public virtual bool YoPresiono (  ){
	// This player presses when it is at least as close to the ball as the teammate, or when its own
	// keeper is within 7.
	return ( Vector3.Distance( transform.position, balon.transform.position ) <= Vector3.Distance( amigo.position, balon.transform.position ) || Vector3.Distance( portero1.position, transform.position ) <= 7 ); }
	
	/// <summary>
	/// Turns toward Balon.balon_suelo and pushes forward. With fuerza_correr 1300, each step gets
	/// 58500 times deltaTime, which is 1170 at a 0.02 s step.
	/// </summary>
	public virtual void  Presion (  ){
	
// el jugador se vira hacia el foco
	Atento( (( Balon) balon.GetComponent( typeof( Balon) ) ).balon_suelo );
	if ( PartidoManager.pitido)
	if (rigidbody.velocity.x<MaxVel*multi_vel)
	if (rigidbody.velocity.x>-MaxVel*multi_vel)
	if (rigidbody.velocity.z<MaxVel*multi_vel)
	if (rigidbody.velocity.z>-MaxVel*multi_vel)
	rigidbody.AddRelativeForce ( 0,0,fuerza_correr*45*Time.deltaTime );
	}
	
	/// <summary>
	/// Turns toward the target goal and applies the same push as Presion.
	/// </summary>
	public virtual void  Correr (  ){
// el jugador se vira hacia la porteria
	Atento(porteria.position);
	if (PartidoManager.pitido)
	if (rigidbody.velocity.x<MaxVel*multi_vel) if (rigidbody.velocity.x>-MaxVel*multi_vel)
	if (rigidbody.velocity.z<MaxVel*multi_vel) if (rigidbody.velocity.z>-MaxVel*multi_vel)
	rigidbody.AddRelativeForce ( 0,0,fuerza_correr*45*Time.deltaTime );
	
	}

	
	/// <summary>
	/// A new random target within x ±30 and z ±15 is picked at most once a second. The push is a
	/// third of Presion's and stops within 2 units of the target.
	/// </summary>
	public virtual void  Desmarque (  ){
	// el jugador se vira hacia el punto de desmarque
	if (Time.time>tiempo_desmarque+1) { punto_medio = new Vector3(Random.Range(-30f,30f),1.19f,Random.Range(-15f,15f));
	tiempo_desmarque=Time.time; }
	
	Atento( punto_medio );
	if (PartidoManager.pitido && Vector3.Distance(transform.position,punto_medio)>2)
	if (rigidbody.velocity.x<MaxVel*multi_vel) if (rigidbody.velocity.x>-MaxVel*multi_vel)
	if (rigidbody.velocity.z<MaxVel*multi_vel) if (rigidbody.velocity.z>-MaxVel*multi_vel)
	rigidbody.AddRelativeForce ( 0,0,fuerza_correr*15*Time.deltaTime );	}
	
	// Colisiones
	public virtual void  OnCollisionEnter (Collision col){
	// A "Bueno" player takes user control as soon as it touches the ball.
	if (col.collider.name == "Balon") { toque = 1;
	if (tag=="Bueno")CambioaMi();
	}

	}
	
	
	
	/// <summary>
	/// True within 55 units of the rival keeper.
	/// </summary>
	public virtual bool APuerta () {
	return (Vector3.Distance(portero2.transform.position,transform.position)<55);
	}

	public virtual void Recoloque(){
	transform.position = Pos_Ini;
	}

	/// <summary>
	/// Each true result starts a new 0.4 s wait, so callers check it last to avoid using up a shot
	/// they won't take.
	/// </summary>
	public virtual bool PuedoTirar(){
	if (Time.time>descanso_tiro){
	descanso_tiro = Time.time+0.4f;
	return true;
	}
	else return false;
	}
	
	/// <summary>
	/// Hands user control to the teammate and records this player in Control.jugador_no.
	/// </summary>
	public virtual void Cambio(){
	Elegido = false;
	((Control) GameObject.Find("controlador").GetComponent(typeof(Control))).jugador = amigo.gameObject;
	((Control) GameObject.Find("controlador").GetComponent(typeof(Control))).jugador_no = gameObject;
	(( Jugador) amigo.GetComponent( typeof( Jugador) ) ).Elegido = true;
	
	}
	
	/// <summary>
	/// Takes user control from the teammate, the reverse of Cambio.
	/// </summary>
	public virtual void CambioaMi(){
	Elegido = true;
	((Control) GameObject.Find("controlador").GetComponent(typeof(Control))).jugador_no = amigo.gameObject;
	((Control) GameObject.Find("controlador").GetComponent(typeof(Control))).jugador = gameObject;
	(( Jugador) amigo.GetComponent( typeof( Jugador) ) ).Elegido = false;
	
	}
	
	/// <summary>
	/// This runs only for "Bueno" players and only when either one is within 23 of the ball. The
	/// nearer one gets control, and a tie goes to the caller.
	/// </summary>
	public virtual void BalonQuien(){
	var n1 = 0.0f;
	var n2 = 0.0f;
	if (tag=="Bueno"){
		n1 = Vector3.Distance(balon.position, transform.position);
		n2 = Vector3.Distance(balon.position, amigo.position);
		if (n1<23 || n2<23)
		if (n1>n2) Cambio(); else CambioaMi();
		}
	}

	
	
	/// <summary>
	/// "Bueno" players attack P2 past Portero2, and the others attack P1. This overwrites the
	/// inspector values of fuerza_correr and distancia_seg.
	/// </summary>
	public virtual void  Inicializar (){
	if (tag=="Bueno"){ yo = 1;
		if (name=="JugA1") amigo= GameObject.Find("JugB1").transform ;
		else if (name=="JugB1") amigo= GameObject.Find("JugA1").transform ;
		enemigoA = GameObject.Find("JugA2").transform;
		enemigoB = GameObject.Find("JugB2").transform;
		portero1 = GameObject.Find("Portero1").transform;
		portero2 = GameObject.Find("Portero2").transform;
		porteria = GameObject.Find("P2").transform;
		}
		else {yo = 2;
		if (name=="JugA2") amigo = GameObject.Find("JugB2").transform ;
		else if (name=="JugB2") amigo = GameObject.Find("JugA2").transform ;
		enemigoA = GameObject.Find("JugA1").transform;
		enemigoB = GameObject.Find("JugB1").transform;
		portero1 = GameObject.Find("Portero2").transform;
		portero2 = GameObject.Find("Portero1").transform;
		porteria = GameObject.Find("P1").transform;
		
		}
		balon = GameObject.Find("Balon").transform;
		indicador = GameObject.Find("indicador").transform;	
		
	fuerza_correr = 1300;
	// A random mass makes players accelerate differently under the same force.
	rigidbody.mass = Random.Range(3.5f,4.5f);
	tiempo_desmarque=0;
	distancia_seg=1.2f;

	// Speed level 3 gives multi_vel 1.02 and rapidezGiro 0.34.
	multi_vel = Global.habilidades[0]*0.04f +0.9f;
	rapidezGiro = Global.habilidades[0]*0.03f +0.25f;
	// Precision level 2 gives punteria 3 and fuerza_disp 4.3.
	punteria = 1+Global.habilidades[1];
	fuerza_disp = 3.2f + Global.habilidades[1]*0.55f;

	}
	
}
