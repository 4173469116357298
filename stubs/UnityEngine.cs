// Stand-in for the Unity engine: only the members the game's scripts call, and the frame step
// that the example host uses to run them. Nothing is rendered and no physics runs.

#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#endregion

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            // Unlike Unity, which copies the original with all its components, this gives an
            // empty, active GameObject that carries only the name with (Clone) added.
            return new GameObject(original.name + "(Clone)");
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded level, in the order they were made.
        public static readonly List<GameObject> level = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            level.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return level.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // A component without the method is skipped silently, and an object with no
                // receiver prints nothing. Unity, by default, logs an error when no script
                // receives the message.
                behaviour.Call(methodName, value == null ? new object[0] : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public struct Vector3
    {
    }

    public struct Quaternion
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Coroutines waiting for the clock, each with the time it is due.
        internal static readonly List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
        private static float clock;
        private bool started;

        internal void Call(string methodName, params object[] args)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(methodName, flags)?.Invoke(this, args);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(CallLater(methodName, time));
        }

        private IEnumerator CallLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Resume(routine);
        }

        private static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var wait = routine.Current as WaitForSeconds;
                waiting.Add((clock + (wait == null ? 0 : wait.seconds), routine));
            }
        }

        // One frame of the given length: Start where it has not run, Update, then the clock moves
        // on and the coroutines that are due go on.
        public static void Frame(float seconds)
        {
            var behaviours = GameObject.level.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours)
            {
                behaviour.Call("Update");
            }
            clock += seconds;
            foreach (var due in waiting.Where(w => w.due <= clock).ToList())
            {
                if (waiting.Remove(due))
                {
                    Resume(due.routine);
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Nothing here reads it, so the frame clock, WaitForSeconds and Invoke ignore it. In
        /// Unity, a timeScale of 0 halts these scaled waits.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            // Kept only in memory for this process, unlike Unity, which saves PlayerPrefs for
            // later launches.
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        // The host builds the objects of the level that is loaded.
        public static Action<int> levelLoaded;

        public static void LoadLevel(int index)
        {
            GameObject.level.Clear();
            MonoBehaviour.waiting.Clear();
            loadedLevel = index;
            levelLoaded(index);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        // A prefab stands as a file Resources/<path>.prefab beside the program.
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            return File.Exists(file) ? new Object { name = Path.GetFileName(path) } : null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static string gameId;

        public static void Initialize(string id)
        {
            gameId = id;
        }

        public static bool IsReady()
        {
            // True as soon as any game id is set, unlike Unity Ads, where it is true only once an
            // ad has finished loading.
            return gameId != null;
        }

        public static void Show()
        {
            if (IsReady())
            {
                Console.WriteLine("Unity Ads video " + gameId);
            }
        }
    }
}
