/*
 * Shared setup helpers for the tests. They reset the engine's static state, build a scene, move
 * time forward, inject touches and keys, and find or move scene objects by name. All the state
 * they touch is static, so tests cannot run side by side, which the assembly-level collection
 * setting turns off.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>What every test starts from: the engine's state cleared, no save, the defaults loaded.</summary>
static class Juego
{
    public static void Nuevo(int nivel)
    {
        GameObject.all.Clear();
        // Saved preferences are deleted before Global.Start so it reads defaults rather than a
        // previous test's save.
        PlayerPrefs.DeleteAll();
        Time.time = 0;
        Time.timeScale = 1;
        Screen.width = 800;
        Input.touches = new Touch[0];
        Balon.m1 = 0;
        Balon.m2 = 0;
        PartidoManager.pitido = false;
        AdvertisementHandler.Made = AdvertisementHandler.Shown = AdvertisementHandler.Enabled = false;
        Motor.Escena(nivel);
        new Global().Start();
    }

    /// <summary>A cup match scene, woken and started.</summary>
    public static void Partido()
    {
        Nuevo(5);
        Program.Partido(5);
        Motor.Arrancar();
    }

    public static void Correr(float segundos)
    {
        // The 0.001 margin stops float error from adding one extra step: from time 0, Correr(0.9f)
        // steps while time is under 0.899.
        float fin = Time.time + segundos - 0.001f;
        while (Time.time < fin) Motor.Paso();
    }

    public static void Tocar(float x, float y, TouchPhase fase)
    {
        // Replaces every touch with a single touch, so a later step sees only this finger until
        // the touches are set again.
        Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = fase } };
    }

    public static void Tecla(KeyCode tecla)
    {
        Input.keysUp.Add(tecla);
        Motor.Paso();
    }

    public static T De<T>(string nombre) where T : Component { return GameObject.Find(nombre).GetComponent<T>(); }

    public static Transform Sitio(string nombre, float x, float z)
    {
        Transform t = GameObject.Find(nombre).transform;
        // Only x and z move; the object keeps its height.
        t.position = new Vector3(x, t.position.y, z);
        return t;
    }
}
