// Stand-in for the Unity engine, which can't be had here: objects, components, bodies and collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Marks the object to survive the next scene change (the host drops the rest).</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scene and the kept ones, in creation order.</summary>
        public static List<GameObject> all = new List<GameObject>();

        public string tag = "Untagged";
        public bool active = true;
        public bool keptOnLoad;
        public List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public static GameObject Find(string name) { return all.Find(g => g.active && g.name == name); }

        public Component AddComponent(Type type)
        {
            // Nothing is called on the new script here, unlike Unity, which runs Awake during
            // AddComponent; here Motor.Arrancar calls Awake and Start later.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        List<Transform> hijos = new List<Transform>();

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>
        /// Setting a parent only adds the child to that parent's list: unlike Unity there is no
        /// getter, the old parent keeps the child, and the child's position does not follow the
        /// parent.
        /// </summary>
        public Transform parent { set { value.hijos.Add(this); } }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public Transform FindChild(string name) { return hijos.Find(h => h.name == name); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        /// <summary>A force acting over one physics step (the frame's scaled time).</summary>
        public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * (Time.deltaTime / mass); }

        /// <summary>The same force in the body's own axes.</summary>
        public void AddRelativeForce(float x, float y, float z)
        {
            Vector3 f = transform.rotation * new Vector3(x, y, z);
            AddForce(f.x, f.y, f.z);
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;
    }
}
