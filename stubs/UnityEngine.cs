// Stand-in for the game engine's scripting API, not the engine: only the members that the game's
// scripts and the start program call. The renderer is not rebuilt; Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Unity's Component.name gives its GameObject's name, but here each component has its own
        /// field, which stays null unless set.
        /// </summary>
        public string name;

        /// <summary>
        /// Keeps the whole object of a component through Application.LoadLevel.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? (target as Component).gameObject).kept = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent(typeof(Transform)) as Transform;
            Engine.objects.Add(this);
        }

        public Rigidbody rigidbody => GetComponent(typeof(Rigidbody)) as Rigidbody;
        public AudioSource audio => GetComponent(typeof(AudioSource)) as AudioSource;

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Finds a script by its class name.
        /// </summary>
        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Calls the named method on every script of this object that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // A method that no script has is skipped silently here, while Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (Component component in components.ToArray())
                Engine.Call(component, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 right = new Vector3(1, 0, 0);
        Vector3 up = new Vector3(0, 1, 0);
        Vector3 forward = new Vector3(0, 0, 1);

        /// <summary>
        /// Moves along this object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position = position + right * x + up * y + forward * z;
        }

        public void LookAt(Transform target)
        {
            forward = (target.position - position).normalized;
            right = Vector3.Cross(new Vector3(0, 1, 0), forward).normalized;
            up = Vector3.Cross(forward, right);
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

        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y + z * z);
                return length > 0 ? this * (1 / length) : this;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public class WheelCollider : Component
    {
        public float motorTorque;
        public float brakeTorque;
        public float suspensionDistance;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction;
    }

    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Saved in a text file in the working directory, one "i" or "s", key and value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t', 3)).ToDictionary(p => p[1], p => p[0] == "i" ? (object)int.Parse(p[2]) : p[2])
            : new Dictionary<string, object>();

        /// <summary>
        /// Reads the file again on the next call, as a restarted game would.
        /// </summary>
        internal static void Reload()
        {
            values = null;
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Every change is written to the file at once, whereas Unity writes PlayerPrefs to disk
        /// only on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            if (Equals(Values.GetValueOrDefault(key), value))
                return;
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed here, while Unity gives the size of the current window.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public static class Time
    {
        /// <summary>
        /// Each frame counts as 0.02 s here, while Unity's deltaTime is the measured time of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string button;

        /// <summary>
        /// An axis or button that was never set gives 0 or false here, while Unity throws for a
        /// name that its input settings do not define.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => button == buttonName;
    }

    /// <summary>
    /// Draws as text: one line a widget, kept in Engine.screen.
    /// </summary>
    public static class GUI
    {
        internal static List<string> drawn = new List<string>();
        internal static bool field;
        internal static string click;
        internal static string typed;

        public static bool Button(Rect position, string text)
        {
            drawn.Add("[" + text + "]");
            if (click != text)
                return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) => drawn.Add(text);
        public static void Box(Rect position, string text) => drawn.Add(text);

        public static string TextField(Rect position, string text, int maxLength)
        {
            text = typed ?? text;
            typed = null;
            text = text.Length > maxLength ? text.Substring(0, maxLength) : text;
            drawn.Add("{" + text + "}");
            field = true;
            return text;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep and builds the registered level.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.objects.RemoveAll(o => !o.kept);
            Engine.levels[name]();
        }
    }
}
