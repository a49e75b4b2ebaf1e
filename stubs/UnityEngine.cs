// Stand-in for the Unity engine, which is not available here: only the members that the game's
// scripts call, behaving as the engine does where the scripts rely on it, and Engine, through which a
// host (example/) builds and loads a scene and runs its frames. It draws, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for an object of a scene that has been unloaded.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        /// <summary>Creates the object in the scene that is being built or is loaded.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>Calls the method of that name on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Transform parent;
        readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield now, and the rest as its waits end.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double time, realtime;
        internal static int frameCount;
    }

    /// <summary>Waits this many seconds of scaled time; stands still while timeScale is 0.</summary>
    public class WaitForSeconds
    {
        readonly double end;
        public WaitForSeconds(float seconds) => end = Time.time + seconds;
        internal bool done => Time.time >= end;
    }

    /// <summary>Waits this many seconds of real time, whatever timeScale is.</summary>
    public class WaitForSecondsRealtime
    {
        readonly double end;
        public WaitForSecondsRealtime(float seconds) => end = Time.realtime + seconds;
        internal bool done => Time.realtime >= end;
    }

    /// <summary>Kept in a plain file in the working folder, so values last across scene loads and runs.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        /// <summary>The player's log is standard error.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.active;

        /// <summary>The load happens at the end of the current frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;
    }

    /// <summary>
    /// The engine's part that a host drives: it loads a scene from the builder it gives and runs frames.
    /// A load destroys the old scene's objects and coroutines, builds the scene anew, then sends Awake to
    /// every behaviour and Start to the enabled ones on active objects. A frame sends Start where it is
    /// still due, then Update, to enabled behaviours on active objects, resumes the coroutines whose
    /// waits have ended, and last carries out a load that the scripts asked for.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        static readonly Dictionary<IEnumerator, Func<bool>> coroutines = new Dictionary<IEnumerator, Func<bool>>();
        internal static int active;
        internal static int? pending;

        public static void LoadScene(string name, Action build)
        {
            int index = sceneNames.IndexOf(name);
            if (index >= 0)
                builders[index] = build;
            else
            {
                index = sceneNames.Count;
                sceneNames.Add(name);
                builders.Add(build);
            }
            Load(index);
        }

        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.realtime += seconds;
            Time.time += seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                StartIfDue(behaviour);
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToArray())
                if (coroutine.Value())
                    Resume(coroutine.Key);
            if (pending is int index)
                Load(index);
        }

        static void Load(int index)
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            pending = null;
            active = index;
            builders[index]();
            List<MonoBehaviour> behaviours = Behaviours();
            behaviours.ForEach(b => Send(b, "Awake"));
            behaviours.ForEach(StartIfDue);
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void StartIfDue(MonoBehaviour behaviour)
        {
            if (behaviour.started || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
                return;
            behaviour.started = true;
            Send(behaviour, "Start");
        }

        /// <summary>Calls a message method by name, private ones too; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args) is IEnumerator routine)
                behaviour.StartCoroutine(routine);
        }

        internal static void Resume(IEnumerator routine)
        {
            coroutines.Remove(routine);
            if (!routine.MoveNext())
                return;
            int frame = Time.frameCount;
            coroutines[routine] = routine.Current switch
            {
                WaitForSeconds wait => () => wait.done,
                WaitForSecondsRealtime wait => () => wait.done,
                _ => () => Time.frameCount > frame,
            };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneNames[Engine.active] };

        /// <summary>The load happens at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = Engine.sceneNames.IndexOf(sceneName);
    }
}

// The scripts name this namespace but use none of its types.
namespace UnityEngine.UI { }
