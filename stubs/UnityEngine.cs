// Stand-in for the Unity engine: only the members that the game's scripts call, doing the plain work that
// they expect, plus EngineHost, the host's part (the player loop and the scene file loader), which has no
// public Unity counterpart. It is not the engine: no rendering, no gravity and no collision detection.
using System;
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

        // As in Unity, a destroyed object compares equal to null.
        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (Gone(a) && Gone(b));
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                GameObject.all.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        /// <summary>Host's part: every object not destroyed, in the order made.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                components.ToList().ForEach(c => c.Wake());
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf)
                c.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Calls the named method on each component that has it; throws when none has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (components.ToList().Count(c => c.Call(methodName, value)) == 0)
                throw new MissingMethodException(name, methodName);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        bool awake, started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal void Wake()
        {
            if (!awake && !destroyed)
            {
                awake = true;
                Call("Awake");
            }
        }

        internal void Step(string method)
        {
            if (destroyed || !gameObject.activeSelf)
                return;
            if (method == "Start")
            {
                if (started)
                    return;
                started = true;
            }
            else if (!started)
                return; // activated during this frame: Start comes first, at the next frame
            Call(method);
        }

        internal bool Call(string method, params object[] args)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            return m != null;
        }
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent { get; private set; }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public void SetParent(Transform p) => parent = p;
    }

    public class RectTransform : Transform { }
    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1: a force acts for the frame's seconds.
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

        // Called by the host's loop after every FixedUpdate.
        void Simulate() => transform.position += velocity * Time.deltaTime;
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip != null)
            {
                isPlaying = true;
                time = 0;
            }
        }

        public void Stop() => isPlaying = false;

        void Update()
        {
            if (isPlaying)
                time += Time.deltaTime;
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
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>Kept as a unit quaternion in floats, as the engine keeps it, so angles read back with its rounding.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        // The engine's order: z, then x, then y.
        public static Quaternion Euler(Vector3 euler)
        {
            float h = MathF.PI / 360;
            float sx = MathF.Sin(euler.x * h), cx = MathF.Cos(euler.x * h), sy = MathF.Sin(euler.y * h), cy = MathF.Cos(euler.y * h);
            float sz = MathF.Sin(euler.z * h), cz = MathF.Cos(euler.z * h);
            return new Quaternion { x = cy * sx * cz + sy * cx * sz, y = sy * cx * cz - cy * sx * sz, z = cy * cx * sz - sy * sx * cz, w = cy * cx * cz + sy * sx * sz };
        }

        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Round(float f) => MathF.Round(f);
    }

    public static class Time
    {
        /// <summary>Host's part: the seconds of the frame being run.</summary>
        public static float frameSeconds;
        public static float timeScale = 1;
        public static float deltaTime => frameSeconds * timeScale;
    }

    public enum KeyCode { Escape }
    public enum RuntimePlatform { LinuxPlayer, Android }

    public class Gyroscope
    {
        public bool enabled;
    }

    /// <summary>Its fields are set by the host, as a device would.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 acceleration;
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope;
    }

    public static class Application
    {
        static string persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GunQiu");
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(persistent).FullName;
            set => persistent = value;
        }
    }

    public static class Resources
    {
        /// <summary>An object named path where a file Assets/Resources/path.* exists, else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var file = new FileInfo(Path.Combine(Application.dataPath, "Resources", path));
            return file.Directory.Exists && file.Directory.GetFiles(file.Name + ".*").Length > 0 ? new T { name = path } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>Host's part: what the engine's player loop and scene loader do.</summary>
    public static class EngineHost
    {
        /// <summary>An object of a scene file: built inactive, so that Awake runs once its fields are set and it is activated.</summary>
        public static GameObject SceneObject(string name, string tag = "Untagged")
        {
            var g = new GameObject(name) { tag = tag };
            g.SetActive(false);
            return g;
        }

        /// <summary>One frame: Start where due, FixedUpdate, the physics step, Update, LateUpdate.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.frameSeconds = seconds;
            foreach (var method in new[] { "Start", "FixedUpdate", "Simulate", "Update", "LateUpdate" })
                foreach (var c in GameObject.all.ToList().SelectMany(g => g.components.ToList()))
                    c.Step(method);
            Input.keysDown.Clear();
        }

        /// <summary>A new run: every object destroyed, scene 0 active, time running and no input.</summary>
        public static void Reset()
        {
            GameObject.all.ToList().ForEach(Object.Destroy);
            SceneManagement.SceneManager.LoadScene(0);
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.acceleration = new Vector3();
            SystemInfo.supportsGyroscope = false;
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Destroys every object not kept by DontDestroyOnLoad; the host then builds the scene's objects.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            GameObject.all.Where(g => !g.keep).ToList().ForEach(Object.Destroy);
        }
    }
}
