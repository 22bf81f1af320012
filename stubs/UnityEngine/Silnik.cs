// A stand-in for Unity's engine, written for this project: the part that runs the scripts (scenes, frames,
// lifecycle and trigger messages, input, time, resources), with only what the scripts and Gra/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The scene is swapped at once and the old objects get no OnDestroy. Unity instead
        /// completes LoadScene in the next frame and destroys the old scene's objects with
        /// OnDestroy.
        /// </summary>
        internal static void Load(int index)
        {
            objects.Clear();
            touching.Clear();
            scenes[index].build();
            foreach (var o in objects.Where(o => o.transform.parent == null).ToArray())
                Awake(o);
        }

        internal static void Awake(GameObject o)
        {
            // Awake goes to inactive objects too, unlike Unity, which waits until such an object
            // is first activated.
            Send(o, "Awake");
            for (int i = 0; i < o.transform.childCount; i++)
                Awake(o.transform.GetChild(i).gameObject);
        }

        // What Unity's deserializer does for a scene's [SerializeField] private fields.
        public static void Set(Object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        public static void Frame()
        {
            Start();
            var aktywne = Object.FindObjectsOfType<MonoBehaviour>();
            Run(aktywne, "FixedUpdate");
            Triggers();
            Run(aktywne, "Update");
            Start();
            Time.time += Time.deltaTime;
            Input.down.Clear();
        }

        // Start runs once, before a behaviour's first Update: also for one made active in this frame's Update.
        private static void Start()
        {
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        private static void Run(MonoBehaviour[] aktywne, string method)
        {
            foreach (var b in aktywne.Where(b => b.gameObject.activeInHierarchy))
                Call(b, method);
        }

        private static void Triggers()
        {
            var c = Object.FindObjectsOfType<BoxCollider2D>();
            for (int i = 0; i < c.Length; i++)
                for (int j = i + 1; j < c.Length; j++)
                {
                    Vector3 a = c[i].transform.position, b = c[j].transform.position;
                    // No Rigidbody2D is needed here, unlike Unity, which sends trigger messages
                    // only when one of the pair has one.
                    bool styk = (c[i].isTrigger || c[j].isTrigger)
                        && Math.Abs(a.x - b.x) * 2 < c[i].size.x + c[j].size.x
                        && Math.Abs(a.y - b.y) * 2 < c[i].size.y + c[j].size.y;
                    string wiadomosc = styk ? (touching.Add((c[i], c[j])) ? "OnTriggerEnter2D" : null)
                        : (touching.Remove((c[i], c[j])) ? "OnTriggerExit2D" : null);
                    if (wiadomosc != null)
                    {
                        Send(c[i].gameObject, wiadomosc, c[j]);
                        Send(c[j].gameObject, wiadomosc, c[i]);
                    }
                }
        }

        private static void Send(GameObject o, string method, params object[] args)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                Call(b, method, args);
        }

        // Unity finds lifecycle and trigger methods by name, private ones too.
        private static void Call(MonoBehaviour b, string method, params object[] args) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
    }

    public enum KeyCode { LeftShift, Escape, E, R, F2, F3 }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts a fixed 0.02 s, whereas Unity measures the real frame time.
        /// </summary>
        public static float unscaledDeltaTime => 0.02f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Resources
    {
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path) => prefabs.GetValueOrDefault(path);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit;

        public static void Quit() => quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.Load(Engine.scenes.FindIndex(s => s.name == sceneName));
    }
}
