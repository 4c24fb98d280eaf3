// Stand-in for the parts of the Unity engine (UnityEngine) that the game's scripts and its start call.
// It is not Unity: a scene of GameObjects whose MonoBehaviours the start steps frame by frame in simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool started;

        /// <summary>
        /// Returns nothing in this stub, whereas Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only sets the flag in this stub. In Unity, SetActive also calls OnEnable or OnDisable
        /// and affects the object's children.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The player loop: Awake once, Start before the first Update, Update on active objects, then the coroutines that are due.
    public static class Engine
    {
        class Routine
        {
            public IEnumerator steps;
            public double at;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;

        public static void Load()
        {
            objects.Clear();
            routines.Clear();
            time = 0;
        }

        public static void Frame(float seconds)
        {
            time += seconds;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // In this stub Awake runs in the first frame for every script, whether its object is
            // active or not. Unity calls Awake only once the object is active.
            foreach (MonoBehaviour b in behaviours.Where(b => !b.awake))
            {
                b.awake = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeSelf))
            {
                Call(b, "Update");
            }
            foreach (Routine routine in routines.Where(r => r.at <= time).ToList())
            {
                Resume(routine);
            }
        }

        internal static void StartCoroutine(IEnumerator steps)
        {
            Routine routine = new Routine { steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                routine.at = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                routines.Remove(routine);
            }
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            behaviour.GetType().GetMethod(message, flags, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
        }
    }

    // The preference store: read from PlayerPrefs.txt in the working directory when first used, written there by Save().
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, float> prefs = new Dictionary<string, float>();

        static PlayerPrefs()
        {
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int tab = line.LastIndexOf('\t');
                    prefs[line.Substring(0, tab)] = float.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
                }
            }
        }

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static float GetFloat(string key)
        {
            return prefs.TryGetValue(key, out float value) ? value : 0;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key)
        {
            return (int)GetFloat(key);
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
