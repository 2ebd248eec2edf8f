// Stand-in for the Unity engine, which can't be had here: input, screen, time, scenes, saved ints and the log.
// The host (start/Motor.cs) feeds the fields that the engine would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        /// <summary>Keys let go of in this frame.</summary>
        public static List<KeyCode> keysUp = new List<KeyCode>();

        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    /// <summary>The time the scripts see runs at timeScale.</summary>
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>The scene asked for, by index or name; the host changes the scene at the end of the frame.</summary>
        public static string requestedLevel;

        public static void LoadLevel(int index) { requestedLevel = index.ToString(); }
        public static void LoadLevel(string name) { requestedLevel = name; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> guardados = new Dictionary<string, int>();

        public static void SetInt(string key, int value) { guardados[key] = value; }
        public static int GetInt(string key) { int v; return guardados.TryGetValue(key, out v) ? v : 0; }
        public static void DeleteAll() { guardados.Clear(); }
    }

    public static class Debug
    {
        /// <summary>The engine's log, kept apart from what the game shows: standard error.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
