// Stand-in for the Unity engine: a plain host for the game's scripts, not Unity. It keeps the
// objects of the loaded scene, calls their messages by name as Unity does (Awake, OnEnable, Start,
// Update, OnDisable), runs coroutines and frames, and loads a scene by dropping the old objects and
// raising sceneLoaded, for the host to build the new scene's objects. Nothing is drawn or heard:
// a sound that starts prints its name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Tests only for a null reference; Unity's check also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Copies only the name, tag, position, rotation and active state, with no components or
        /// children, where Unity clones the whole hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined is
        /// set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        void Propagate(bool on)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b) { if (on) b.Activate(); else b.Deactivate(); }
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Propagate(on);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default(T);
        }

        // Host side: a scene's objects get their components here.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        // Host side: calls the named method on each component, with the value where it takes one.
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray())
            {
                var m = Engine.Find(c.GetType(), methodName, 1);
                if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
            }
        }

        internal bool Kept()
        {
            var t = transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject.kept;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Activate()
        {
            if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
            if (enabled) Engine.Call(this, "OnEnable");
        }

        internal void Deactivate()
        {
            if (enabled) Engine.Call(this, "OnDisable");
            foreach (var c in Engine.coroutines.ToArray())
                if (c.owner == this) c.Stop();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        int frame;
        double resumeAt;

        internal bool Due { get { return Engine.frameCount > frame && Time.time + 1e-6 >= resumeAt; } }

        internal void Step()
        {
            if (!routine.MoveNext()) { Stop(); return; }
            frame = Engine.frameCount;
            // Anything yielded other than WaitForSeconds waits one frame here, so a yielded
            // coroutine is not waited for, unlike in Unity.
            resumeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal void Stop() { Engine.coroutines.Remove(this); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Host side, not Unity API: the frame loop that the engine runs.
    public static class Engine
    {
        public static float frameLength = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;

        // One frame: pending Starts, Updates, due coroutines, then a scene load asked for in it.
        public static void Frame()
        {
            // Only Start, Update and coroutines run each frame; FixedUpdate, LateUpdate and OnGUI
            // are never called, unlike in Unity.
            frameCount++;
            Time.deltaTime = frameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = new List<MonoBehaviour>();
            foreach (var go in objects)
                foreach (var c in go.components)
                    if (c is MonoBehaviour b) live.Add(b);
            foreach (var b in live)
                if (b.awoken && !b.started && Running(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in live)
                if (b.started && Running(b)) Call(b, "Update");
            foreach (var c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.Due) c.Step();
            SceneManager.LoadPending();
        }

        // Frames for the given seconds of unscaled time.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameLength); i > 0; i--) Frame();
        }

        // A clean engine: no objects, no scene, empty PlayerPrefs, time scale 1, no input.
        public static void Reset()
        {
            Drop(true);
            coroutines.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
            Input.axes.Clear();
            Input.buttons.Clear();
        }

        static bool Running(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Drop(bool all)
        {
            foreach (var go in objects.ToArray())
                if (all || !go.Kept())
                {
                    if (go.activeInHierarchy)
                        foreach (var c in go.components)
                            if (c is MonoBehaviour b) b.Deactivate();
                    // Dropped objects get OnDisable but no OnDestroy, which Unity calls on objects
                    // unloaded with a scene.
                    objects.Remove(go);
                }
        }

        internal static void Call(Component target, string name)
        {
            Find(target.GetType(), name, 0)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static MethodInfo Find(Type type, string name, int maxParameters)
        {
            for (var t = type; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= maxParameters) return m;
            return null;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p)
        {
            // Positions are world values with no parent offset, so a child does not move with its
            // parent as it would in Unity.
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Degrees, applied about z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static double time;
    }

    // Kept in memory; Save() writes them to a file in the working folder, read back at first use.
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    if (File.Exists(FileName))
                        foreach (var line in File.ReadAllLines(FileName))
                        {
                            var p = line.Split('\t', 3);
                            prefs[p[1]] = p[0] == "i" ? int.Parse(p[2]) : (object)p[2];
                        }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void DeleteAll() { prefs = new Dictionary<string, object>(); }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Prefs) lines.Add((kv.Value is int ? "i\t" : "s\t") + kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FileName, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine(exception); }
    }

    public class UnityException : Exception { }

    public static class Application
    {
        // No browser here: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    // The device: the host sets the axes and the buttons held down.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        /// <summary>
        /// Returns the set value as it is, with none of the smoothing Unity applies to keyboard
        /// axes.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }
        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    /// <summary>
    /// Only stores parameter values and runs no state machine; an unknown parameter reads as false
    /// or 0 without the warning Unity logs.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0; }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here, unlike in Unity.
        /// </summary>
        public void Play() { isPlaying = true; Console.WriteLine("Sound: " + clip.name); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
    }

    // No simulation: a force adds to the velocity.
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        /// <summary>
        /// Nothing moves the transform by this velocity.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force; }
    }

    /// <summary>
    /// No trigger or collision message is ever sent here; OnTriggerEnter runs only when the host
    /// calls SendMessage.
    /// </summary>
    public class Collider : Component { }

    // Moves by the motion given and stops on the ground plane y = 0.
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get { return positions.Length; } set { Array.Resize(ref positions, value); } }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // LoadScene takes effect at the end of the frame: the objects not kept are disabled and
    // dropped, then sceneLoaded is raised, whose scene name tells the host what to build.
    public static class SceneManager
    {
        static string active = "", pending;
        /// <summary>
        /// One argument here; Unity's sceneLoaded also passes the LoadSceneMode.
        /// </summary>
        public static event Action<Scene> sceneLoaded;

        /// <summary>
        /// Any name is accepted here; Unity logs an error for a scene that is not in the build
        /// settings.
        /// </summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = active }; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            Engine.Drop(false);
            sceneLoaded?.Invoke(GetActiveScene());
        }

        internal static void Reset()
        {
            active = "";
            pending = null;
            sceneLoaded = null;
        }
    }
}
