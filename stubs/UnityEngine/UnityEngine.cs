// Stand-in for the Unity engine (namespace UnityEngine): plain game objects and components, the
// frame loop with coroutines, and the engine services that the game calls. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object, its children and their components member-wise; references are not remapped.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1))
            {
                copy.Add((Component)c.MemberwiseClone());
            }
            foreach (Transform child in original.transform.children)
            {
                Instantiate(child.gameObject, copy.transform);
            }
            copy.transform.SetParent(parent);
            return copy;
        }

        /// <summary>
        /// Detaches and removes the object at once and accepts only a GameObject. Unity delays
        /// destruction to the end of the frame and also destroys components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject g = (GameObject)obj;
            g.transform.SetParent(null);
            Engine.Remove(g);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag, where Unity also calls OnEnable and OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Searches inactive children too, where Unity's GetComponentInChildren<T>() skips
            // inactive objects by default.
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Add(c);
            return c;
        }

        internal void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.fresh.Add(b);
            }
        }

        // Finds active objects only, as in Unity.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public bool CompareTag(string value)
        {
            return gameObject.tag == value;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// A field here, so transform.position.y can be assigned. In Unity, position is a property
        /// that returns a Vector3 copy, and that assignment does not compile.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Coroutines here belong to no object and keep running when it is hidden or destroyed,
            // where Unity stops them. Nothing is returned, unlike Unity's Coroutine.
            Engine.Resume(routine);
        }
    }

    // The frame loop of the stand-in: what the Unity player does each frame.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
        private static List<MonoBehaviour> live = new List<MonoBehaviour>();
        private static List<(IEnumerator routine, double at)> waiting = new List<(IEnumerator, double)>();
        internal static double now;

        // The names of the clips started since the last call.
        public static readonly List<string> sounds = new List<string>();

        public static void NewScene()
        {
            objects.Clear();
            fresh.Clear();
            live.Clear();
            waiting.Clear();
            sounds.Clear();
            now = 0;
        }

        public static void Run(float seconds)
        {
            for (double end = now + seconds - Time.deltaTime / 2; now < end;)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            now += Time.deltaTime;
            List<MonoBehaviour> starting = fresh.Where(b => b.gameObject.activeInHierarchy).ToList();
            fresh.RemoveAll(starting.Contains);
            starting.ForEach(b => Call(b, "Awake"));
            starting.ForEach(b => Call(b, "Start"));
            live.AddRange(starting);
            foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy).ToList())
            {
                Call(b, "Update");
            }
            foreach (var w in waiting.Where(w => now >= w.at).ToList())
            {
                waiting.Remove(w);
                Resume(w.routine);
            }
        }

        // Runs a coroutine up to its next yield: WaitForSeconds waits, anything else waits one frame.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        internal static void Remove(GameObject g)
        {
            objects.Remove(g);
            fresh.RemoveAll(b => b.gameObject == g);
            live.RemoveAll(b => b.gameObject == g);
            g.transform.children.ForEach(c => Remove(c.gameObject));
        }

        private static void Call(MonoBehaviour b, string method)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        /// <summary>
        /// A fixed step of 1/targetFrameRate, or 1/60 when it is unset, where Unity measures the
        /// real time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public readonly record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    // Remembers the last state played or trigger set.
    public class Animator : Component
    {
        public string state;

        public void SetTrigger(string trigger)
        {
            // Only records the name, where Unity sets a trigger parameter that the state machine
            // consumes.
            state = trigger;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        // A blank clip of lengthSamples / frequency seconds.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // Nothing is heard: playing a clip writes its name to Engine.sounds.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Engine.sounds.Add(clip.name);
        }

        /// <summary>
        /// Does nothing, where Unity stops the clip that is playing.
        /// </summary>
        public void Stop()
        {
        }
    }
}
