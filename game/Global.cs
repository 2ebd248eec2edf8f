/*
 * Holds the game's league, skill, score and option state in static fields shared by every scene
 * and script, and saves or loads it through PlayerPrefs. Start sets defaults and then calls
 * Cargar, so the arrays exist before any load or save. Guardar and Cargar use the same keys.
 * OtrosPartidos and Jugar simulate the league matches between teams 1 to 3 by adding random points
 * in puntos.
 */
using UnityEngine;
using System;

[Serializable]
public class Global : MonoBehaviour {
	[NonSerialized]
	public static int liga;
	[NonSerialized]
	public static int liga_desbloqueada;
	[NonSerialized]
	public static int partido_liga;
	[NonSerialized]
	public static int puntos_habilidad;
	[NonSerialized]
	public static int[] habilidades;
	[NonSerialized]
	public static int[] opciones;
	[NonSerialized]
	public static string nombre;
	[NonSerialized]
	public static int marcha;
	[NonSerialized]
	public static int[] posiciones;
	[NonSerialized]
	public static int[] puntos;

	public virtual void Start() {
		marcha=0;
		
		partido_liga=-1;
		// All four arrays must be allocated here before Guardar or Cargar run, since both index
		// them directly.
		opciones=new int[4];
        puntos=new int[4];
		posiciones=new int[4];
		habilidades=new int[4];
		puntos_habilidad=0;
		liga_desbloqueada=0;
		
		liga=-1;
		// These option defaults stay in place unless a non-zero value is stored; index 0 is not
		// touched by save or load.
		opciones[1]=1;
		opciones[2]=60;
		opciones[3]=1;
		habilidades[0]=0;
		habilidades[1]=0;
		habilidades[2]=0;
		for(int i=0; i<4; i++)
			puntos[i]=0;
		Cargar();
	}

	public static void Guardar() {
		PlayerPrefs.SetInt("liga",liga);
		PlayerPrefs.SetInt("marcha",marcha);
		PlayerPrefs.SetInt("liga_des",liga_desbloqueada);
		PlayerPrefs.SetInt("partido",partido_liga);
		PlayerPrefs.SetInt("puntos_habilidad",puntos_habilidad);
		PlayerPrefs.SetInt("velocidad",habilidades[0]);
		PlayerPrefs.SetInt("precision",habilidades[1]);
		PlayerPrefs.SetInt("portero",habilidades[2]);
		PlayerPrefs.SetInt("puntuacionMia",puntos[0]);
		PlayerPrefs.SetInt("puntuacionManOP",puntos[1]);
		PlayerPrefs.SetInt("puntuacionAxsom",puntos[2]);
		PlayerPrefs.SetInt("puntuacionViper",puntos[3]);
		PlayerPrefs.SetInt("musicaActivada",opciones[1]);
		PlayerPrefs.SetInt("duracionPartido",opciones[2]);
		PlayerPrefs.SetInt("velocidadpartido",opciones[3]);
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key. Fields read unconditionally take that 0, so
	/// liga and partido_liga become 0 rather than their -1 defaults on a first run. Fields behind a
	/// != 0 check keep their defaults, which also means a stored 0 cannot replace a non-zero
	/// default.
	/// </summary>
	public static void Cargar() {
		liga=PlayerPrefs.GetInt("liga");
		marcha=PlayerPrefs.GetInt("marcha");
		if(PlayerPrefs.GetInt("liga_des")!=0)
			liga_desbloqueada=PlayerPrefs.GetInt("liga_des");
		partido_liga=PlayerPrefs.GetInt("partido");
		if(PlayerPrefs.GetInt("puntos_habilidad")!=0)
			puntos_habilidad=PlayerPrefs.GetInt("puntos_habilidad");
		habilidades[0]=PlayerPrefs.GetInt("velocidad");
		habilidades[1]=PlayerPrefs.GetInt("precision");
		habilidades[2]=PlayerPrefs.GetInt("portero");
		puntos[0]=PlayerPrefs.GetInt("puntuacionMia");
		puntos[1]=PlayerPrefs.GetInt("puntuacionManOP");
		puntos[2]=PlayerPrefs.GetInt("puntuacionAxsom");
		puntos[3]=PlayerPrefs.GetInt("puntuacionViper");
		if(PlayerPrefs.GetInt("musicaActivada")!=0)
			opciones[1]=PlayerPrefs.GetInt("musicaActivada");
		if(PlayerPrefs.GetInt("duracionPartido")!=0)
			opciones[2]=PlayerPrefs.GetInt("duracionPartido");
		if(PlayerPrefs.GetInt("velocidadpartido")!=0)
			opciones[3]=PlayerPrefs.GetInt("velocidadpartido");
	}

	/// <summary>
	/// Each partido_liga value from 0 to 5 pairs two of teams 1 to 3; any other value plays no
	/// match.
	/// </summary>
	public static void OtrosPartidos() {
		if(partido_liga==0)
			Jugar(2,3);
		else if(partido_liga==1)
			Jugar(1,3);
		else if(partido_liga==2)
			Jugar(1,2);
		else if(partido_liga==3)
			Jugar(3,2);
		else if(partido_liga==4)
			Jugar(3,1);
		else if(partido_liga==5)
			Jugar(2,1);
	}
	
	public static void Jugar(int e1,int e2) {
		// Random.Range with ints excludes the upper bound, giving 0 to 9. A result of 6 to 9 (four
		// in ten) gives e1 three points, 0 to 2 gives each team one point for a draw, and 3 to 5
		// gives e2 three points.
		int resultado=UnityEngine.Random.Range(0,10);
		if(resultado>5){
			puntos[e1]=puntos[e1]+3;
		}
		else if(resultado<3){
			puntos[e1]=puntos[e1]+1;
			puntos[e2]=puntos[e2]+1;
		}
		else
			puntos[e2]=puntos[e2]+3;
	}
}
