// Stand-in for the Unity engine, which can't be had here: the frame loop, scene loading, coroutines,
// time, input and saved values. Engine is the host's side: the program that plays the engine's part
// registers scene builders, runs frames and reports input and contacts through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float at;
            public int frame;
        }

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static double now;
        static double nextTick;
        static int frameCount;
        static bool building;
        internal static int? nextLevel;

        /// <summary>Frames keep in step with the clock, one every 0.02 s.</summary>
        public static bool RealTime;
        public static bool Quit;
        public static Action<string> Log = Console.WriteLine;

        /// <summary>The active objects of the scene, in the order they were made.</summary>
        public static List<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

        public static void Register(int index, Action build) => scenes[index] = build;

        /// <summary>Empties the world for a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            now = frameCount = 0;
            nextLevel = null;
            Quit = false;
            Time.timeScale = 1;
            Input.Clear();
        }

        /// <summary>Destroys what is not kept, then builds scene i and wakes its active objects.</summary>
        public static void Load(int index)
        {
            if (!scenes.TryGetValue(index, out Action build))
            {
                Log($"scene {index} is not in the build");
                return;
            }
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Kill(o);
            Application.loadedLevel = index;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var o in objects.ToList()) Wake(o);
        }

        /// <summary>Takes an object out of the scene, to be cloned by Instantiate as a prefab is.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            foreach (var t in prefab.transform.Tree())
            {
                objects.Remove(t.gameObject);
                t.gameObject.inScene = false;
            }
        }

        public static void Frame()
        {
            if (RealTime)
            {
                double t = clock.Elapsed.TotalSeconds;
                if (t > nextTick + 0.1) nextTick = t;
                else if (nextTick > t) Thread.Sleep(TimeSpan.FromSeconds(nextTick - t));
                nextTick += Step;
            }
            frameCount++;
            now += Time.deltaTime;
            foreach (var s in Scripts().Where(s => !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            if (Time.timeScale > 0) foreach (var s in Scripts().Where(s => s.started)) Call(s, "FixedUpdate");
            foreach (var s in Scripts().Where(s => s.started)) Call(s, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frameCount && Time.time >= r.at) Resume(r);
            }
            foreach (var d in doomed.Where(d => now >= d.at - 1e-6).ToList())
            {
                doomed.Remove(d);
                Kill(d.target);
            }
            Input.Clear();
            if (nextLevel is int level)
            {
                nextLevel = null;
                Load(level);
            }
        }

        /// <summary>Runs frames for that much game time at the normal rate, or until the game quits.</summary>
        public static void Run(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step) && !Quit; i++) Frame();
        }

        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = true;
        }

        public static void Release() => Input.up = true;

        public static void KeyUp(KeyCode key) => Input.key = key;

        /// <summary>OnTriggerEnter where either collider is a trigger, else OnCollisionEnter, to the scripts of both.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null) Log($"{(ca == null ? a : b).name} has no collider");
            else if (ca.isTrigger || cb.isTrigger)
            {
                Send(a, "OnTriggerEnter", false, cb);
                Send(b, "OnTriggerEnter", false, ca);
            }
            else
            {
                Send(a, "OnCollisionEnter", false, new Collision(b));
                Send(b, "OnCollisionEnter", false, new Collision(a));
            }
        }

        /// <summary>Calls the method on each script of the object that has it; returns how many had it.</summary>
        public static int Send(GameObject o, string method, bool publicOnly, params object[] args)
        {
            int count = 0;
            foreach (var s in o.components.OfType<MonoBehaviour>().ToList())
                if (Method(s, method) is MethodInfo m && (m.IsPublic || !publicOnly))
                {
                    count++;
                    Call(s, method, args);
                }
            return count;
        }

        internal static void Add(GameObject o)
        {
            objects.Add(o);
            o.inScene = true;
        }

        /// <summary>Awake on the active scripts of the object and its children that have not had it.</summary>
        internal static void Wake(GameObject o)
        {
            if (building || !o.inScene) return;
            foreach (var t in o.transform.Tree().Where(t => t.gameObject.activeInHierarchy).ToList())
                foreach (var s in t.gameObject.components.OfType<MonoBehaviour>().Where(s => !s.awake).ToList())
                {
                    s.awake = true;
                    Call(s, "Awake");
                }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
        }

        internal static void DestroyLater(Object o, float seconds) => doomed.Add((o, now + seconds));

        static void Resume(Routine r)
        {
            bool more = false;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(e, r.owner.GetType().Name); }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frameCount;
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                foreach (var t in g.transform.Tree())
                {
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                    objects.Remove(t.gameObject);
                }
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(MonoBehaviour s, string name)
        {
            var key = (s.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        /// <summary>An exception in a script is logged and the game goes on, as in the engine.</summary>
        static void Call(MonoBehaviour s, string name, params object[] args)
        {
            if (!s || !s.enabled || !s.gameObject.activeInHierarchy || Method(s, name) is not MethodInfo m) return;
            try { m.Invoke(s, args); }
            catch (Exception e) { Report(e.InnerException ?? e, $"{s.GetType().Name}.{name}"); }
        }

        static void Report(Exception e, string where) => Log($"{e.GetType().Name}: {e.Message} in {where}");
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.nextLevel = index;

        public static void OpenURL(string url) => Debug.Log("open " + url);

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.Quit = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.Step * timeScale;
        /// <summary>Game time since the start; a wait ends at the first frame where this reaches its end.</summary>
        public static float time => (float)Engine.now;
    }

    public enum KeyCode { Escape }

    /// <summary>Each input holds for the one frame after the host reports it.</summary>
    public static class Input
    {
        internal static bool down, up;
        internal static KeyCode? key;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static bool GetKeyUp(KeyCode k) => key == k;

        internal static void Clear()
        {
            down = up = false;
            key = null;
        }
    }

    /// <summary>Kept in memory; a key holds one type of value, and another type reads as the default.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;

        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
