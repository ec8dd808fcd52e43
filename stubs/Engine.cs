// Stands in for Unity's player loop, scene loading, input and console, for the start in example/ to drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// One frame: a pending scene load, Awake, Start before the first Update, triggers, Update, Invoke
    /// timers, then Destroy with OnDestroy. Only enabled behaviours on active objects take part.
    /// </summary>
    public static class Engine
    {
        public const float step = 1 / 64f;

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Object> dying = new List<Object>();
        static readonly List<(float due, Component owner, Action action)> timers = new List<(float, Component, Action)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frames;

        public static void Frame()
        {
            SceneManager.LoadPending();
            Time.deltaTime = step;
            Time.time = ++frames * step;
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => b.enabled && !b.started).ToArray())
            {
                b.started = true;
                Call(b, "Start");
            }
            Triggers();
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => b.enabled && b.started).ToArray())
                Call(b, "Update");
            foreach (var timer in timers.Where(t => t.due <= Time.time).ToArray())
            {
                timers.Remove(timer);
                Guard(timer.action);
            }
            foreach (Object obj in dying.ToArray())
                Remove(obj);
            dying.Clear();
            Input.key = null;
            Input.mouseButton = null;
            Input.inputString = "";
        }

        public static bool Active(GameObject g) => g.activeSelf && (g.transform.parent == null || Active(g.transform.parent.gameObject));

        internal static IEnumerable<T> All<T>() => objects.Where(Active).SelectMany(g => g.components.OfType<T>()).ToArray();

        /// <summary>
        /// Sets a serialized field as a scene file would, before Awake.
        /// </summary>
        public static T Set<T>(T target, string field, object value)
        {
            FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            f.SetValue(target, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
            return target;
        }

        /// <summary>
        /// Takes an object and its children out of the scene, as a prefab asset: Instantiate copies it.
        /// </summary>
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform child in g.transform.children)
                Prefab(child.gameObject);
            return g;
        }

        internal static void After(Component owner, float delay, Action action) => timers.Add((Time.time + delay, owner, action));

        internal static void Call(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                Guard(() => m.Invoke(target, args));
        }

        /// <summary>
        /// A script's exception is logged, as Unity's console does, and the loop goes on.
        /// </summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
            }
        }

        /// <summary>
        /// OnTriggerEnter on both objects when one moves into another's collider.
        /// </summary>
        static void Triggers()
        {
            IEnumerable<Collider> colliders = All<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in colliders)
                foreach (Collider b in colliders)
                    if (a != b && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius && now.Add((a, b)) && !touching.Contains((a, b)))
                        foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
                            Call(m, "OnTriggerEnter", b);
            touching = now;
        }

        internal static void Unload()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToArray())
                Remove(g);
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject g && objects.Remove(g))
            {
                g.transform.parent?.children.Remove(g.transform);
                foreach (Transform child in g.transform.children.ToArray())
                    Remove(child.gameObject);
                foreach (Component c in g.components.ToArray())
                    Remove(c);
                kept.Remove(g);
            }
            else if (obj is Component c && c.gameObject.components.Remove(c))
            {
                timers.RemoveAll(t => t.owner == c);
                if (c is MonoBehaviour b && b.awoken)
                    Call(b, "OnDestroy");
            }
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public enum KeyCode { Backspace, Space, K, R }

    /// <summary>
    /// The host sets key, mouse button and text for one frame; the frame clears them.
    /// </summary>
    public static class Input
    {
        public static KeyCode? key;
        public static int? mouseButton;
        public static string inputString = "";
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetKeyUp(KeyCode k) => key == k;
        public static bool GetMouseButtonDown(int button) => mouseButton == button;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying = true;

        public static void Quit() => isPlaying = false;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host's scene builders by name, standing in for the scene files.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string activeScene { get; private set; }
        static string pending;

        /// <summary>
        /// Loads at the start of the next frame, destroying all but the DontDestroyOnLoad objects.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            activeScene = pending;
            pending = null;
            Engine.Unload();
            scenes[activeScene]();
        }
    }
}
