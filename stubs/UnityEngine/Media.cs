// Stand-in for the Unity engine, which can't be had here: screen textures and texts, art, sound and animation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>The game's art is not in the project: a blank texture named after the path.</summary>
        public static Object Load(string path) { return new Texture { name = path }; }
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;

        /// <summary>
        /// Whether a screen point falls in the texture's rectangle: the object's position as a share of
        /// the screen, moved by pixelInset.
        /// </summary>
        public bool HitTest(Vector2 punto)
        {
            float x = transform.position.x * Screen.width + pixelInset.x;
            float y = transform.position.y * Screen.height + pixelInset.y;
            return punto.x >= x && punto.x < x + pixelInset.width && punto.y >= y && punto.y < y + pixelInset.height;
        }
    }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool mute;
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Component
    {
        Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
        string sonando;

        public AnimationState this[string name]
        {
            get
            {
                if (!estados.ContainsKey(name)) estados[name] = new AnimationState();
                return estados[name];
            }
        }

        public void Play(string animation) { sonando = animation; }

        public bool IsPlaying(string name) { return sonando == name; }
    }
}
