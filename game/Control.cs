/*
 * Turns on-screen touches into movement and actions for the player object: a joystick texture
 * inside a frame pushes its rigidbody, and the kick, pass and steal buttons call the Jugador
 * component or pull the ball. Awake finds the ball and goal by scene name and, on screens wider
 * than 1100 pixels, resizes the GUI textures. Each Update reads one or two touches, sets the
 * button alphas and the joystick position, applies forces, then turns the player to face the ball.
 * Yoi, TengoBalon and Iman supply the joystick offset and the ball-distance tests that gate these
 * actions.
 */
using UnityEngine;
using System;

[Serializable]
public class Control : MonoBehaviour {
	public GUITexture yoistick;
	public GUITexture marco;
	public GUITexture kick;
	public GUITexture pass;
	public GUITexture steal;
	Touch touch1;
	Touch touch2;
	public GameObject jugador;
	public GameObject jugador_no;
	/// <summary>
	/// Per-axis speed cap, recomputed each frame in Update as Jugador.MaxVel times multi_vel;
	/// joystick force is only added while both horizontal velocity components lie strictly inside
	/// plus or minus this value.
	/// </summary>
	float limite_vel;
	Transform balon;
	/// <summary>
	/// Distance scale for the ball checks: with the default 5.2, TengoBalon needs the ball within
	/// 2.6 units and Iman accepts about 1.04 to 2.89 units from its reference point.
	/// </summary>
	public float control_balon=5.2f;
	public GameObject jug_aux;
	public Transform porteria;

	/// <summary>
	/// Looks up the ball and goal by object name, so objects named Balon and P2 must exist in the
	/// scene, and any porteria set in the inspector is replaced. At 1100 pixels wide or less, the
	/// textures keep their inspector layout.
	/// </summary>
	public virtual void Awake() {
		balon=GameObject.Find("Balon").transform;
		porteria=GameObject.Find("P2").transform;
		if(Screen.width>1100){
			SetInsetX(pass,-180);
			SetInsetX(kick,-370);
			SetInsetX(steal,-260);
			
			SetInsetY(pass,5);
			SetInsetY(kick,5);
			SetInsetY(steal,180);
			
			SetInsetWidth(pass,160);
			SetInsetWidth(kick,160);
			SetInsetWidth(steal,160);
			
			SetInsetHeight(pass,160);
			SetInsetHeight(kick,160);
			SetInsetHeight(steal,160);
			
			SetInsetX(yoistick,150);
			SetInsetY(yoistick,150);
			SetInsetWidth(yoistick,128);
			SetInsetHeight(yoistick,128);
			
			SetInsetX(marco,5);
			SetInsetY(marco,5);
			SetInsetWidth(marco,410);
			SetInsetHeight(marco,410);
		}
	}

	public virtual void Update() {
		// With one finger, the same touch drives the joystick and every button, depending on which
		// texture it hits.
		if(Input.touchCount==1){
			touch1=Input.touches[0];
			limite_vel=((Jugador)jugador.GetComponent(typeof(Jugador))).MaxVel * ((Jugador)jugador.GetComponent(typeof(Jugador))).multi_vel ;
			
			// A lifted or cancelled finger returns the joystick knob to its rest corner and dims
			// all buttons.
			if(touch1.phase==TouchPhase.Ended || touch1.phase==TouchPhase.Canceled){
				SetAlpha(yoistick,0.3f);
				if(Screen.width>1100){
					SetInsetX(yoistick,150);
					SetInsetY(yoistick,150);
				}
				else{
					SetInsetX(yoistick,75);
					SetInsetY(yoistick,75);
				}
				SetAlpha(kick,0.4f);
				SetAlpha(pass,0.4f);
				SetAlpha(steal,0.4f);
			}
			// The knob is centred on the finger by subtracting half its size, which is 64 of 128
			// pixels on wide screens.
			if(yoistick.HitTest(touch1.position) || marco.HitTest(touch1.position)){
				SetAlpha(yoistick,0.15f);
				if(Screen.width>1100){
					SetInsetX(yoistick,touch1.position.x-64);
					SetInsetY(yoistick,touch1.position.y-64);
				}
				else{
					SetInsetX(yoistick,touch1.position.x-32);
					SetInsetY(yoistick,touch1.position.y-32);
				}
				// Force is the joystick offset times 8 on the x and z axes. For example, a touch
				// at (300, 250) on a wide screen gives Yoi (88, 38) and a force of (704, 0, 304).
				// Offsets of length 3 or less are ignored as a dead zone.
				if(Yoi(touch1.position).magnitude>3)
					if(jugador.rigidbody.velocity.x < limite_vel)
						if(jugador.rigidbody.velocity.x > -limite_vel)
							if(jugador.rigidbody.velocity.z < limite_vel)
								if(jugador.rigidbody.velocity.z > -limite_vel) 
									jugador.rigidbody.AddForce(Yoi(touch1.position).x*8,0,Yoi(touch1.position).y*8);
				Debug.Log(yoistick.pixelInset.x);
			}
			// Buttons act on release, and only when TengoBalon holds; any other phase over the
			// button just raises its alpha to 0.99 as a pressed highlight.
			if(kick.HitTest(touch1.position))
				if(touch1.phase==TouchPhase.Ended && TengoBalon()){
					((Jugador)jugador.GetComponent(typeof(Jugador))).Tira(true);
				}
				else
					SetAlpha(kick,0.99f);
			if(pass.HitTest(touch1.position))
				if(touch1.phase==TouchPhase.Ended && TengoBalon()){
					// Pasa gets 4 when jugador_no is closer than 35 units and 1 otherwise.
					if(Vector3.Distance(jugador.transform.position, jugador_no.transform.position)<35)
						((Jugador)jugador.GetComponent(typeof(Jugador))).Pasa(4);
					else
						((Jugador)jugador.GetComponent(typeof(Jugador))).Pasa(1);
				}
				else
					SetAlpha(pass,0.99f);
			if(steal.HitTest(touch1.position)){
				// Stealing works while the finger is held, not on release. If the ball is in the
				// Iman range and jugador_no is more than 8 units away, the ball is pushed toward a
				// point 2 units in front of the player, with a force of 60 times the gap and no
				// vertical part.
				if(touch1.phase==TouchPhase.Stationary || touch1.phase==TouchPhase.Moved){
					if(Iman())
						if(Vector3.Distance(jugador.transform.position, jugador_no.transform.position)>8){
							Vector3 control_bal=jugador.transform.position+jugador.transform.forward*2-balon.position;
							control_bal*=60;
							balon.rigidbody.AddForce(control_bal.x,0,control_bal.z);
						}
				}
				else
					SetAlpha(steal,0.99f);
			}
		}
		else if(Input.touchCount==2){
			// The joystick touch is whichever finger is on the left half of the screen:
			// 400*Screen.width/800 is half the width in integer pixels, e.g. 640 for a 1280 pixel
			// screen.
			if(Input.touches[0].position.x<400*Screen.width/800){
				touch1=Input.touches[0];
				touch2=Input.touches[1];
			}
			else{
				touch2=Input.touches[0];
				touch1=Input.touches[1];
			}
			limite_vel=((Jugador)jugador.GetComponent(typeof(Jugador))).MaxVel * ((Jugador)jugador.GetComponent(typeof(Jugador))).multi_vel ;
			
			if(touch1.phase==TouchPhase.Ended || touch1.phase==TouchPhase.Canceled){
				SetAlpha(yoistick,0.3f);
				if(Screen.width>1100){
					SetInsetX(yoistick,150);
					SetInsetY(yoistick,150);
				}
				else{
					SetInsetX(yoistick,75);
					SetInsetY(yoistick,75);
				}
			}
			if(touch2.phase==TouchPhase.Ended || touch2.phase==TouchPhase.Canceled){
				SetAlpha(kick,0.4f);
				SetAlpha(pass,0.4f);
				SetAlpha(steal,0.4f);
			}
			if(yoistick.HitTest(touch1.position) || marco.HitTest(touch1.position)){
				SetAlpha(yoistick,0.15f);
				if(Screen.width>1100){
					SetInsetX(yoistick,touch1.position.x-64);
					SetInsetY(yoistick,touch1.position.y-64);
				}
				else{
					SetInsetX(yoistick,touch1.position.x-32);
					SetInsetY(yoistick,touch1.position.y-32);
				}
				// Same movement as with one finger, but with a smaller dead zone of 2.
				if(Yoi(touch1.position).magnitude>2)
					if(jugador.rigidbody.velocity.x < limite_vel)
						if(jugador.rigidbody.velocity.x > -limite_vel)
							if(jugador.rigidbody.velocity.z < limite_vel)
								if(jugador.rigidbody.velocity.z > -limite_vel) 
									jugador.rigidbody.AddForce(Yoi(touch1.position).x*8,0,Yoi(touch1.position).y*8);
			}
			if(kick.HitTest(touch2.position))
				if(touch2.phase==TouchPhase.Ended && TengoBalon()){
					((Jugador)jugador.GetComponent(typeof(Jugador))).Tira(true);
				}
				else
					SetAlpha(kick,0.99f);
			if(pass.HitTest(touch2.position))
				if(touch2.phase==TouchPhase.Ended && TengoBalon()){
					if(Vector3.Distance(jugador.transform.position, jugador_no.transform.position)<35)
						((Jugador)jugador.GetComponent(typeof(Jugador))).Pasa(4);
					else
						((Jugador)jugador.GetComponent(typeof(Jugador))).Pasa(1);
				}
				else
					SetAlpha(pass,0.99f);
			if(steal.HitTest(touch2.position)){
				if(touch2.phase==TouchPhase.Stationary || touch2.phase==TouchPhase.Moved){
					if(Iman())
						if(Vector3.Distance(jugador.transform.position, jugador_no.transform.position)>8){
							// Here the target is 2 units along negative x from the player rather
							// than along its facing, and the gain is 35.
							Vector3 control_bal=jugador.transform.position-Vector3.right*2-balon.position;
							control_bal*=35;
							balon.rigidbody.AddForce(control_bal.x,0,control_bal.z);
						}
				}
				else
					SetAlpha(steal,0.99f);
			}
			
			if(touch2.phase==TouchPhase.Ended){
				SetAlpha(kick,0.4f);
				SetAlpha(pass,0.4f);
				SetAlpha(steal,0.4f);
			}
		}
		else{
			// With no touches, or with three or more, the joystick and buttons return to their
			// idle look.
			SetAlpha(yoistick,0.3f);
			if(Screen.width<1100){
				SetInsetX(yoistick,75);
				SetInsetY(yoistick,75);
			}
			else{
				SetInsetX(yoistick,150);
				SetInsetY(yoistick,150);
			}
			SetAlpha(kick,0.4f);
			SetAlpha(pass,0.4f);
			SetAlpha(steal,0.4f);
		}
		
		// Faces the ball, then clears pitch and roll so the player only turns about the vertical
		// axis.
		jugador.transform.LookAt(balon.position);
		Vector3 angulos=jugador.transform.eulerAngles;
		angulos.x=0;
		jugador.transform.eulerAngles=angulos;
		angulos=jugador.transform.eulerAngles;
		angulos.z=0;
		jugador.transform.eulerAngles=angulos;
	}

	/// <summary>
	/// Converts a screen position into an offset from a fixed joystick centre: 212 pixels on
	/// screens at least 1100 wide and 107 otherwise. Update uses this offset both for the dead-zone
	/// test and as the force direction.
	/// </summary>
	public virtual Vector2 Yoi(Vector2 pos) {
		if(Screen.width>=1100)
			return new Vector2(pos.x-212, pos.y-212);
		return new Vector2(pos.x-107, pos.y-107);
	}

	/// <summary>
	/// Possession test that allows kicks and passes.
	/// </summary>
	public virtual bool TengoBalon() {
		return Vector3.Distance(balon.position,jugador.transform.position)<control_balon/2;
	}

	/// <summary>
	/// True when the ball lies in a ring around a point 2 units along negative x from the player:
	/// farther than control_balon/5 but closer than control_balon/1.8.
	/// </summary>
	public virtual bool Iman() {
		return (Vector3.Distance(balon.position,jugador.transform.position-Vector3.right*2)<control_balon/1.8f) &&
		Vector3.Distance(balon.position,jugador.transform.position-Vector3.right*2)>control_balon/5;
	}

	/// <summary>
	/// pixelInset is a Rect struct returned by value, so each helper edits a local copy and assigns
	/// it back to update the texture.
	/// </summary>
	static void SetInsetX(GUITexture textura, float valor) {
		Rect inset=textura.pixelInset;
		inset.x=valor;
		textura.pixelInset=inset;
	}

	static void SetInsetY(GUITexture textura, float valor) {
		Rect inset=textura.pixelInset;
		inset.y=valor;
		textura.pixelInset=inset;
	}

	static void SetInsetWidth(GUITexture textura, float valor) {
		Rect inset=textura.pixelInset;
		inset.width=valor;
		textura.pixelInset=inset;
	}

	static void SetInsetHeight(GUITexture textura, float valor) {
		Rect inset=textura.pixelInset;
		inset.height=valor;
		textura.pixelInset=inset;
	}

	/// <summary>
	/// Same copy-and-assign pattern for the texture colour, changing only its alpha.
	/// </summary>
	static void SetAlpha(GUITexture textura, float valor) {
		Color color=textura.color;
		color.a=valor;
		textura.color=color;
	}
}
