// Stand-in for the Unity engine, which is not rebuilt: plain objects, components and a frame loop
// (Engine) that the example and the tests drive. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Engine tracks every GameObject created and runs each frame in order: Start once for
    /// behaviours that have not started, then Update, then due Invoke calls, then coroutines whose
    /// wait has passed. Awake runs when an object or component first becomes active in the
    /// hierarchy.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(float due, object owner, string name, Action run)> later = new List<(float, object, string, Action)>();
        static Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

        // Like Unity's domain reload: every static field goes back to its first value, and the scene is emptied.
        public static void Reset()
        {
            foreach (Type type in typeof(Engine).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters || type.Name.Contains('<'))
                    continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsLiteral && !field.IsInitOnly)
                        field.SetValue(null, null);
                if (type.TypeInitializer != null)
                    unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
            }
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<IEnumerator> waiting = routines.Keys.ToList();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "Update");
            foreach (var call in later.Where(c => c.due <= Time.time).ToList())
            {
                later.Remove(call);
                call.run();
            }
            foreach (IEnumerator routine in waiting)
                if (routines.TryGetValue(routine, out float wake) && wake <= Time.time)
                    Resume(routine);
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        internal static void Later(float delay, object owner, string name, Action run) => later.Add((Time.time + delay, owner, name, run));
        internal static void CancelLater(object owner, string name) => later.RemoveAll(c => c.owner == owner && c.name == name);

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines[routine] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            else
                routines.Remove(routine);
        }

        internal static void Call(object target, string method, object arg = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        internal static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Awaken(b);
            foreach (Transform child in go.transform.children.Where(c => c.gameObject.activeSelf).ToList())
                Awaken(child.gameObject);
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (b.awoken)
                return;
            b.awoken = true;
            Call(b, "Awake");
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Fields holding engine objects are redirected to their copies. Other fields, lists and
        /// arrays among them, are shared with the original by the member-wise clone, whereas Unity
        /// copies serialized fields.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject root = Copy(original, copies);
            foreach (Object copy in copies.Values)
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(copy) is Object o && copies.TryGetValue(o, out Object c))
                            f.SetValue(copy, c);
            root.transform.parent = null;
            root.SetActive(root.activeSelf);
            return root;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject go = (GameObject)original.MemberwiseClone();
            copies[original] = go;
            Engine.objects.Add(go);
            go.components = new List<Component>();
            foreach (Component c in original.components)
            {
                Component k = (Component)c.MemberwiseClone();
                if (k is MonoBehaviour b)
                    b.awoken = b.started = false;
                copies[c] = k;
                go.components.Add(k);
            }
            go.transform.children = original.transform.children.Select(t => Copy(t.gameObject, copies).transform).ToList();
            return go;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            activeSelf = true;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Only Awake is called here, on activation. Unity also calls OnEnable on activation and
        /// OnDisable on deactivation, which this stub never does.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
                Engine.Awaken(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour b)
                Engine.Awaken(b);
            return component;
        }

        /// <summary>
        /// A component without the method is silently skipped here. Unity's SendMessage logs an
        /// error when no component has a receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToList())
                Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Setting the parent here leaves localPosition, localEulerAngles and localScale unchanged.
        /// Unity's parent setter keeps the world position instead, recomputing the local values.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Later(time, this, methodName, () => Engine.Call(this, methodName));
        public void CancelInvoke(string methodName) => Engine.CancelLater(this, methodName);
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    // The clips are missing art: CrossFade only keeps the state's name.
    public class Animator : Behaviour
    {
        public string stateName;

        public void CrossFade(string stateName, float transitionDuration) => this.stateName = stateName;
    }

    public class AudioClip : Object
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed 0 makes every run, and every Engine.Reset, draw the same numbers. Unity
        /// seeds its generator differently at each start.
        /// </summary>
        static System.Random random = new System.Random(0);

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad => time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>
    /// Values live only in memory for the process, and Save does nothing. Unity's PlayerPrefs keep
    /// them on disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) => prefs.Remove(key);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void Save() { }
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "unity-standin");
        public static string dataPath => Path.Combine(persistentDataPath, "Assets");

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        // Writes a blank 1x1 PNG, the missing picture, on the next frame.
        public static void CaptureScreenshot(string filename)
        {
            Engine.Later(0, null, null, () =>
            {
                Directory.CreateDirectory(persistentDataPath);
                File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
            });
        }
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;
        public static SocialPlatforms.ISocialPlatform localUser => Active;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        void Authenticate(System.Action<bool> callback);
        void ReportScore(long score, string board, System.Action<bool> callback);
    }
}
