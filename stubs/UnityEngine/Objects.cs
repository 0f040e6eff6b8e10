// Stand-in of the Unity engine (not the engine): game objects and their components, as plain
// objects that the player loop in PlayerLoop.cs drives. No hierarchy, no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Unity accepts a component here and removes only that component, and it delays
        /// destruction to the end of the frame. This stub destroys at once, and a component
        /// argument fails the GameObject cast.
        /// </summary>
        public static void Destroy(Object obj) => PlayerLoop.Destroy((GameObject)obj);

        /// <summary>
        /// Unity accepts a component here and keeps its GameObject; this stub throws
        /// InvalidCastException for one.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            GameObject.all.Where(g => includeInactive || g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        // Every live object, in creation order.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal readonly int createdFrame = Time.frameCount;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (value == activeSelf || destroyed) return;
            activeSelf = value;
            // An object of a scene that has had its first frame wakes at once, else on the next frame.
            if (value && Time.frameCount > createdFrame) PlayerLoop.Enable(this, true);
            if (!value) PlayerLoop.Disable(this);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);

        public void SendMessage(string methodName, object value)
        {
            // Unity's SendMessage logs an error when no component has the method. Here a missing
            // method is skipped silently.
            foreach (var mb in GetComponents<MonoBehaviour>()) PlayerLoop.Send(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Objects have no parents here, so this is just localScale; Unity multiplies in the
        /// parents' scales.
        /// </summary>
        public Vector3 lossyScale => localScale;

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(point, localScale);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Run(this, routine, null);

        public Coroutine StartCoroutine(string methodName) =>
            PlayerLoop.Run(this, (IEnumerator)PlayerLoop.Find(GetType(), methodName, 0).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName) =>
            PlayerLoop.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal float until;

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            frame = Time.frameCount;
            if (!routine.MoveNext()) return false;
            until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Behaviour
    {
        // The parameters it was given; no clips play. A set trigger reads as true.
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = 1;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? v : 0;
        public bool GetBool(string name) => GetInteger(name) != 0;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false here; in Unity it does once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0 }

    public class Camera : Behaviour
    {
        public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
    }

    public class CanvasGroup : Behaviour { }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }
}
