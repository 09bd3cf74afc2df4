// Stand-in for the Unity engine: only the types and members the level scene's scripts call, and
// PlayerLoop, which plays Unity's part (Start, Update, coroutines on scaled time) for the example.
// It plays the Android player, not the editor. What a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of everything a scene holds.</summary>
    public class Object
    {
        public string name { get; set; }

        /// <summary>The first component of this type on an active object of the scene, or null.</summary>
        public static Object FindObjectOfType(Type type)
        {
            return PlayerLoop.ActiveComponents().FirstOrDefault(type.IsInstanceOfType);
        }
    }

    /// <summary>An object of the scene; a new one joins the scene now loaded.</summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method on each script of this active object, as physics sends OnTriggerEnter.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy)
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                    PlayerLoop.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Run(routine);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Nothing in the scene is turned, so everything faces +z.</summary>
        public Vector3 forward { get { return new Vector3(0, 0, 1); } }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {z})");
        }
    }

    public class Rigidbody : Component
    {
        public void AddForce(Vector3 force)
        {
            Debug.Log("force " + force + " on " + name);
        }
    }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log(FormattableString.Invariant($"sound {clip.name} from {name} at volume {volumeScale}"));
        }
    }

    public static class Time
    {
        /// <summary>0 stops scaled time, the scripts' pause state; it outlives a scene load.</summary>
        public static float timeScale = 1;
        /// <summary>The scaled length of the frame now played.</summary>
        public static float deltaTime;
    }

    /// <summary>Kept for the whole run, across scene loads.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>0 for a key never set.</summary>
        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        /// <summary>The build index of the level scene, the one loaded.</summary>
        public static int loadedLevel { get { return 1; } }
        public const string loadedLevelName = "Level";
        /// <summary>The scene a script asked to load, null until one does; the player loads it.</summary>
        public static string requestedLevel;

        public static void LoadLevel(string name)
        {
            requestedLevel = name;
            Debug.Log("load scene " + name);
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(index == loadedLevel ? loadedLevelName : "#" + index);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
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

    /// <summary>
    /// Unity's player loop for one scene: its objects, frames of Start and Update calls, and the
    /// coroutines waiting on scaled time.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<double, IEnumerator>> waiting = new List<KeyValuePair<double, IEnumerator>>();
        static double scaledTime;

        /// <summary>Empties the scene so that the next one can load; Time.timeScale and PlayerPrefs stay.</summary>
        public static void Clear()
        {
            objects.Clear();
            waiting.Clear();
            Application.requestedLevel = null;
        }

        /// <summary>
        /// Plays one frame: Start on each active, enabled script not yet started, then Update on all
        /// of them, then the coroutines whose wait has passed in scaled time.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            MonoBehaviour[] behaviours = ActiveComponents().OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update");
            // Frame lengths are floats and add up a little short, so a wait within a microsecond has passed.
            foreach (KeyValuePair<double, IEnumerator> routine in waiting.Where(w => w.Key <= scaledTime + 1e-6).ToArray())
            {
                waiting.Remove(routine);
                Run(routine.Value);
            }
        }

        /// <summary>The components of the scene's objects that are active in the hierarchy.</summary>
        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                waiting.Add(new KeyValuePair<double, IEnumerator>(scaledTime + (wait == null ? 0 : wait.seconds), routine));
            }
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>A label; what it shows is its text while it is enabled.</summary>
    public class Text : Behaviour
    {
        public string text;
    }
}
