// Stand-in for the engine's player loop, not the engine: frames in the engine's order, plain physics,
// the GUI as text and typed lines as the mouse and keyboard. The start program drives it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// The levels that Application.LoadLevel builds, by name.
        /// </summary>
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        /// <summary>
        /// Typed lines that the start program handles; one returns false to keep its line waiting.
        /// </summary>
        public static readonly Dictionary<string, Func<bool>> commands = new Dictionary<string, Func<bool>>();
        public static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        /// <summary>
        /// What the last frame's OnGUI drew, one widget a line.
        /// </summary>
        public static string screen = "";
        public static bool quit;
        static List<string> shown = new List<string>();
        static bool shownField;

        /// <summary>
        /// An empty scene, no input, and the saved preferences read afresh, as at the game's start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            levels.Clear();
            commands.Clear();
            lines.Clear();
            Input.axes.Clear();
            PlayerPrefs.Reload();
            screen = "";
            shown.Clear();
            shownField = quit = false;
        }

        public static void Frame()
        {
            Run("Awake", s => !s.awoken && (s.awoken = true));
            Run("Start", s => s.enabled && !s.started && (s.started = true));
            bool waiting = TakeLine();
            Run("Update", s => s.enabled && s.started);
            Physics();
            GUI.drawn = new List<string>();
            GUI.field = false;
            Run("OnGUI", s => s.enabled && s.started);
            if (waiting && GUI.click == null && GUI.typed == null)
                lines.TryDequeue(out _);
            shown = GUI.drawn;
            shownField = GUI.field;
            screen = string.Join(Environment.NewLine, shown);
        }

        static void Run(string method, Func<MonoBehaviour, bool> which)
        {
            foreach (MonoBehaviour script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
            {
                if (objects.Contains(script.gameObject) && which(script))
                    Call(script, method);
            }
        }

        internal static void Call(Component script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                info?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Takes at most one typed line; returns true when it waits for a button of that name or for
        /// the text field to draw.
        /// </summary>
        static bool TakeLine()
        {
            Input.button = GUI.click = GUI.typed = null;
            if (!lines.TryPeek(out string line))
                return false;
            string[] words = line.Split(' ');
            if (line == "Jump")
                Input.button = line;
            else if (words.Length == 2 && (words[0] == "Horizontal" || words[0] == "Vertical")
                && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                Input.axes[words[0]] = value;
            else if (commands.TryGetValue(line, out Func<bool> command))
            {
                if (!command())
                    return false;
            }
            else
            {
                if (shownField && !shown.Contains("[" + line + "]"))
                    GUI.typed = line;
                else
                    GUI.click = line;
                return true;
            }
            lines.TryDequeue(out _);
            return false;
        }

        /// <summary>
        /// Wheel torque, less brake torque, speeds a body up along z; a brake stops it but never
        /// drives it backwards.
        /// </summary>
        static void Physics()
        {
            foreach (GameObject o in objects)
            {
                Rigidbody body = o.rigidbody;
                if (body == null)
                    continue;
                WheelCollider[] wheels = o.components.OfType<WheelCollider>().ToArray();
                float torque = wheels.Sum(w => w.motorTorque - w.brakeTorque);
                float speed = body.velocity.z + torque * 0.01f * Time.deltaTime;
                body.velocity.z = torque < 0 ? Math.Max(speed, 0) : speed;
                o.transform.position += body.velocity * Time.deltaTime;
            }
        }
    }
}
