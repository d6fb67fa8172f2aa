// Stand-in for the Unity engine (UnityEngine), which can't run here: plain objects, components,
// vectors, prefs, time and the player loop, with only the members that the game's scripts, the
// console host in example/ and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method of that name, private ones too, on each behaviour that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }

        internal IEnumerable<Component> Components { get { return components; } }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
    }

    /// <summary>
    /// Position is in the world; a child moves with its parent, and setting parent keeps the
    /// child's world position. Turning a parent does not turn its children.
    /// </summary>
    public class Transform : Component
    {
        Vector3 world;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return world; }
            set
            {
                Vector3 move = value - world;
                world = value;
                foreach (Transform child in children) child.position += move;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360;
            float s = (float)(Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                  a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + w t + (q x t), with t = 2 (q x v)
            Vector3 t = new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2;
            return v + t * q.w + new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity;
        public RigidbodyConstraints constraints;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Time
    {
        /// <summary>Survives scene loads.</summary>
        public static float timeScale = 1f;
        internal static float frameSeconds;
        public static float deltaTime { get { return frameSeconds * timeScale; } }
    }

    public static class QualitySettings
    {
        /// <summary>There is no renderer here: nothing to set.</summary>
        public static void SetQualityLevel(int index) { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys the host holds down this frame.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>The keys held in the frame before, which the engine keeps at each frame's end.</summary>
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        /// <summary>True only in the frame the key goes down.</summary>
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
    }

    public static class Application
    {
        /// <summary>There is no browser: prints the address.</summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class Debug
    {
        /// <summary>To standard error, as Unity's player log.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    /// <summary>
    /// The player loop, the stand-in's own part for the host and the tests: scenes are built by
    /// the builders the host registers, and Frame runs one frame.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string activeScene, pendingScene;
        static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static double clock;

        /// <summary>Destroys every object (their coroutines end) and builds the scene, its name matched ignoring case.</summary>
        public static void Load(string name)
        {
            pendingScene = null;
            objects.Clear();
            routines.Clear();
            foreach (string key in scenes.Keys)
                if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase)) activeScene = key;
            scenes[activeScene]();
        }

        /// <summary>Runs one frame of that many seconds; answers whether a scene was loaded at its end.</summary>
        public static bool Frame(float seconds)
        {
            Time.frameSeconds = seconds;
            clock += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours(false)).Count > 0)
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (MonoBehaviour b in Behaviours(true))
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            // Frames of 1/30 s add up with rounding, so a wait ends within a hair of its time.
            foreach (KeyValuePair<IEnumerator, double> r in routines.ToArray())
                if (clock >= r.Value - 1e-4)
                {
                    routines.Remove(r);
                    Resume(r.Key);
                }
            Input.heldBefore = new HashSet<KeyCode>(Input.held);
            if (pendingScene == null) return false;
            Load(pendingScene);
            return true;
        }

        /// <summary>Runs the routine to its next yield; a WaitForSeconds resumes it after that many seconds of scaled time.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add(new KeyValuePair<IEnumerator, double>(routine, clock + (wait == null ? 0 : wait.seconds)));
            }
        }

        static List<MonoBehaviour> Behaviours(bool started)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.Components)
                        if (c is MonoBehaviour b && b.enabled && b.started == started) found.Add(b);
            return found;
        }

        internal static void Call(Component target, string name, object arg)
        {
            Tuple<Type, string> key = Tuple.Create(target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(target, arg == null ? null : new[] { arg });
        }
    }
}
