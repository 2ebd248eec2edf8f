/*
 * Runs the skill-point screen. On start it shows the remaining points as a texture named after the
 * count, and each of the three skill bars as a "Barra" texture that matches its level. In Update,
 * Escape returns to the Menu scene. A single-finger tap that ends on a bar spends one point to
 * raise that skill. Then the bars and counter are redrawn, a click plays if sound is on, and
 * Global.Guardar saves the state.
 */
using UnityEngine;

[System.Serializable]
	public class Habilidades : MonoBehaviour {
	
	/// <summary>
	/// The bars map to Global.habilidades indices: HSpeed is 0, HPrecision is 1 and HGoal is 2.
	/// </summary>
	public GUITexture HSpeed, HGoal, HPrecision;
	public AudioClip boton;
	

	public virtual void  Start (){
	// The counter texture is named after the point count, so 5 points loads resource "5"; any
	// count above 18 is replaced with "18" on the next line.
	GameObject.Find("Puntos").guiTexture.texture = (Texture)Resources.Load(Global.puntos_habilidad.ToString());
	if (Global.puntos_habilidad>18) GameObject.Find("Puntos").guiTexture.texture = (Texture)Resources.Load("18");
	// Level 0 uses the plain "Barra" texture; any other level appends the number, so level 3 loads
	// "Barra3".
	if (Global.habilidades[0]==0) HSpeed.texture = (Texture)Resources.Load("Barra"); else HSpeed.texture = (Texture)Resources.Load("Barra" + Global.habilidades[0]);
	if (Global.habilidades[1]==0) HPrecision.texture = (Texture)Resources.Load("Barra"); else HPrecision.texture = (Texture)Resources.Load("Barra" + Global.habilidades[1]);
	if (Global.habilidades[2]==0) HGoal.texture = (Texture)Resources.Load("Barra"); else HGoal.texture = (Texture)Resources.Load("Barra" + Global.habilidades[2]);
	
	}

	
	public virtual void  Update (){
	// The click only plays when Global.opciones[1] is 1, the same sound switch checked after a
	// tap.
	if (Input.GetKeyUp(KeyCode.Escape)){Application.LoadLevel("Menu"); if (Global.opciones[1]==1) audio.PlayOneShot(boton); }
	
	// Only a lone finger counts, and only on the frame it lifts, so holding a finger on a bar
	// spends nothing.
	if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended) { 	
	
	// Each bar check tests the point count again, so overlapping hits can never push
	// Global.puntos_habilidad below zero.
	if ( HSpeed.HitTest(Input.touches[0].position)  && Global.puntos_habilidad>0){
	Global.habilidades[0] = Global.habilidades[0]+1;
	Global.puntos_habilidad--;
	if (Global.habilidades[0]==0) HSpeed.texture = (Texture)Resources.Load("Barra"); else HSpeed.texture = (Texture)Resources.Load("Barra" + Global.habilidades[0]);
	if (Global.habilidades[1]==0) HPrecision.texture = (Texture)Resources.Load("Barra"); else HPrecision.texture = (Texture)Resources.Load("Barra" + Global.habilidades[1]);
	if (Global.habilidades[2]==0) HGoal.texture = (Texture)Resources.Load("Barra"); else HGoal.texture = (Texture)Resources.Load("Barra" + Global.habilidades[2]);
		}
	
	if ( HPrecision.HitTest(Input.touches[0].position) && Global.puntos_habilidad>0){
	Global.habilidades[1] = Global.habilidades[1]+1;
	Global.puntos_habilidad--;
	if (Global.habilidades[0]==0) HSpeed.texture = (Texture)Resources.Load("Barra"); else HSpeed.texture = (Texture)Resources.Load("Barra" + Global.habilidades[0]);
	if (Global.habilidades[1]==0) HPrecision.texture = (Texture)Resources.Load("Barra"); else HPrecision.texture = (Texture)Resources.Load("Barra" + Global.habilidades[1]);
	if (Global.habilidades[2]==0) HGoal.texture = (Texture)Resources.Load("Barra"); else HGoal.texture = (Texture)Resources.Load("Barra" + Global.habilidades[2]);
		}
	if ( HGoal.HitTest(Input.touches[0].position)  && Global.puntos_habilidad>0){
	Global.habilidades[2] = Global.habilidades[2]+1;
	Global.puntos_habilidad--;
	if (Global.habilidades[0]==0) HSpeed.texture = (Texture)Resources.Load("Barra"); else HSpeed.texture = (Texture)Resources.Load("Barra" + Global.habilidades[0]);
	if (Global.habilidades[1]==0) HPrecision.texture = (Texture)Resources.Load("Barra"); else HPrecision.texture = (Texture)Resources.Load("Barra" + Global.habilidades[1]);
	if (Global.habilidades[2]==0) HGoal.texture = (Texture)Resources.Load("Barra"); else HGoal.texture = (Texture)Resources.Load("Barra" + Global.habilidades[2]);
		}
		
	// This refresh, the click and the Guardar save run on every single-finger release, whether or
	// not any bar was hit.
	GameObject.Find("Puntos").guiTexture.texture = (Texture)Resources.Load(Global.puntos_habilidad.ToString());
	if (Global.puntos_habilidad>18) GameObject.Find("Puntos").guiTexture.texture = (Texture)Resources.Load("18");	
		if (Global.opciones[1]==1) audio.PlayOneShot(boton);
		Global.Guardar();	
	
		}
	
	}
}
