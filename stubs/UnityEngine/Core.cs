// A plain stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        public string name { get; set; }

        static Object Alive(Object o) { return (object)o == null || o.m_destroyed ? null : o; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(Alive(a), Alive(b)); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return this == other as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var c in go.m_components.ToArray())
                {
                    if (go.activeSelf && c.m_awoken) c.Send("OnDisable");
                    if (c.m_awoken) c.Send("OnDestroy");
                    c.m_destroyed = true;
                }
                GameObject.s_all.Remove(go);
            }
            obj.m_destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).m_kept = true; }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = GameObject.s_all.SelectMany(g => g.m_components).Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            s_all.Add(this);
            transform = AddComponent<RectTransform>();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            m_components.Add(c);
            if (activeSelf) c.Wake();
            return c;
        }
        public T GetComponent<T>() { return m_components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var c in m_components.ToArray())
            {
                if (value) c.Wake();
                else if (c.m_awoken) c.Send("OnDisable");
            }
        }

        // Single scene load: every object that DontDestroyOnLoad did not keep goes.
        internal static void DestroyScene()
        {
            foreach (var go in s_all.Where(g => !g.m_kept).ToArray()) Destroy(go);
        }
    }

    public class Component : Object
    {
        internal bool m_awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        // Messages are found by name on the most derived class that declares them, private ones included.
        internal void Send(string message)
        {
            if (!(this is MonoBehaviour)) return;
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { m.Invoke(this, null); return; }
            }
        }

        internal void Wake()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Send("Awake");
                if (m_destroyed) return;
                if (this is MonoBehaviour mb) MonoBehaviour.s_starting.Enqueue(mb);
            }
            Send("OnEnable");
        }
    }

    public class MonoBehaviour : Component
    {
        internal static readonly Queue<MonoBehaviour> s_starting = new Queue<MonoBehaviour>();
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> s_routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) s_routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }

        /// <summary>
        /// Not engine API: the host calls it to run one frame (pending Starts, then one step of each
        /// running coroutine). Returns how many Starts and coroutines are still pending.
        /// </summary>
        public static int RunFrame()
        {
            while (s_starting.Count > 0)
            {
                var mb = s_starting.Dequeue();
                if (mb != null) mb.Send("Start");
            }
            foreach (var r in s_routines.ToArray())
            {
                if (r.Key == null || !r.Value.MoveNext()) s_routines.Remove(r);
            }
            s_routines.RemoveAll(r => r.Key == null);
            return s_routines.Count + s_starting.Count;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
    }
    public class RectTransform : Transform { }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    public class Rigidbody2D : Component
    {
        public bool simulated { get; set; }
        public float angularVelocity { get; set; }
        // Unit inertia: the torque turns straight into angular velocity.
        public void AddTorque(float torque) { angularVelocity += torque; }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { isPlaying = false; }
    }

    public class AsyncOperation { }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float unscaledDeltaTime { get { return 0.02f; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void OpenURL(string url) { Console.WriteLine("[Application] open " + url); }
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();
        public static int Range(int min, int max) { return s_random.Next(min, max); }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
        public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
        public static float Abs(float value) { return Math.Abs(value); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(); } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
