// A plain stand-in for the Unity engine: only the members that the game, the example and the tests
// call, with the engine's behaviour that the game's code rests on. Engine is the host's part: it
// loads a scene, runs the frames and delivers keys, clicks and collisions.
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
        public virtual string name { get; set; }

        /// <summary>
        /// Only the name, position and scale are copied here, with no components or children, while
        /// Unity clones the whole object.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject can be destroyed here; a component fails the cast, while Unity
            // removes just that component.
            Engine.destroys.Add(((GameObject)obj, Engine.time + t));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.components)
                    {
                        if (component is T found)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is called here, unlike Unity.
            activeSelf = value;
            // A behaviour that is no longer live stops its coroutines, as in Unity.
            Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Position here is a plain field, so a child does not move with its parent, unlike Unity's
        /// world position.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3((eulerAngles.x + x + 360) % 360, (eulerAngles.y + y + 360) % 360, (eulerAngles.z + z + 360) % 360);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, body = routine });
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

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            // Prints each float in full and in the current culture, while Unity rounds to a fixed
            // number of decimals.
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static float Floor(float f)
        {
            return MathF.Floor(f);
        }
    }

    public static class Time
    {
        public static float smoothDeltaTime
        {
            // Always 0.02 here, while Unity's value follows the measured frame times.
            get { return Engine.frameTime; }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode? down;

        public static bool GetKeyDown(KeyCode key)
        {
            // Only one key per frame is held here, so a second press before a frame replaces the
            // first; Unity reports every key pressed that frame.
            return down == key;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in a file in the working folder, so that a relaunch keeps them, as on a device.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string file = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values
        {
            get
            {
                values ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(file);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A blank asset when the project ships Resources/path.prefab, else null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // When the file exists, this stub returns an empty GameObject, and null for any other
            // T, where Unity loads the asset with its contents.
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
            {
                return null;
            }
            GameObject asset = new GameObject(path);
            Engine.objects.Remove(asset);
            return asset as T;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        internal static bool? reachable;

        public static int loadedLevel { get; internal set; }

        public static NetworkReachability internetReachability
        {
            get
            {
                bool up = reachable ?? System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// There is no sound device here, so the clip's name is printed.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    /// <summary>
    /// The engine's part: the scene, the frame loop, coroutines and what the host delivers.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        public const float frameTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        internal static int frameCount;
        private static KeyCode? pressed;

        internal static double time
        {
            get { return frameCount * (double)frameTime; }
        }

        /// <summary>
        /// Clears the scene for the scene with this build index.
        /// </summary>
        public static void Load(int buildIndex)
        {
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            Application.loadedLevel = buildIndex;
            EventSystems.EventSystem.current.currentSelectedGameObject = null;
        }

        /// <summary>
        /// One frame: Start once and Update on every live behaviour, then coroutines, then the
        /// destroys that are due.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Input.down = pressed;
            pressed = null;
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.frame < frameCount && time >= routine.resumeAt - 1e-6)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
            foreach (var destroy in destroys.Where(d => d.due <= time + 1e-6).ToArray())
            {
                destroys.Remove(destroy);
                Remove(destroy.target);
            }
            Input.down = null;
        }

        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        /// <summary>
        /// A tap reaches a button only while it is live: it becomes the selected object, then its
        /// listeners run.
        /// </summary>
        public static void Click(GameObject target)
        {
            UI.Button button = target.GetComponent<UI.Button>();
            if (button != null && target.activeInHierarchy)
            {
                EventSystems.EventSystem.current.currentSelectedGameObject = target;
                Guard(button.onClick.Invoke);
            }
        }

        /// <summary>
        /// Calls OnCollisionEnter2D on the live behaviours of the object touched.
        /// </summary>
        public static void Collide(GameObject touched, GameObject other)
        {
            // Only the touched object hears the collision; Unity also calls OnCollisionEnter2D on
            // the other object.
            foreach (MonoBehaviour behaviour in touched.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other });
                }
            }
        }

        /// <summary>
        /// Switches the network off or on; the machine's own state until the first call.
        /// </summary>
        public static void SetReachable(bool reachable)
        {
            Application.reachable = reachable;
        }

        internal static void Step(Routine routine)
        {
            bool more = false;
            Guard(() => more = routine.body.MoveNext());
            if (more)
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
                routine.frame = frameCount;
                routines.Add(routine);
            }
        }

        private static void Remove(GameObject target)
        {
            for (int k = target.transform.childCount - 1; k >= 0; k--)
            {
                Remove(target.transform.GetChild(k).gameObject);
            }
            target.transform.parent = null;
            target.destroyed = true;
            objects.Remove(target);
            routines.RemoveAll(r => r.owner.gameObject == target);
        }

        private static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                Guard(() => info.Invoke(behaviour, args));
            }
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log(e is TargetInvocationException ? e.InnerException : e);
            }
        }
    }
}
