// Stand-in for the part of Unity's player that runs the scripts (the host's part): the loaded
// scene's objects, frames with Start, FixedUpdate, Update and coroutines, scene loading, input,
// collisions and the end of the program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 0.02f;
        /// <summary>Builds each scene by name, in code.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The loaded scene's objects.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        /// <summary>How the program ended (Application.Quit or the activity's finish), or null.</summary>
        public static string ended;
        internal static string next;
        internal static double clock;
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<(IEnumerator routine, double until)> routines = new List<(IEnumerator, double)>();

        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("no scene named " + name);
            objects.Clear();
            started.Clear();
            routines.Clear();
            scene = name;
            build();
        }

        /// <summary>One frame: Start where not yet, FixedUpdate, Update, then coroutines and a scene load.</summary>
        /// <returns>Whether it loaded a scene.</returns>
        public static bool Frame()
        {
            if (ended != null) return false;
            Time.deltaTime = frameTime * Time.timeScale;
            clock += Time.deltaTime;
            List<Component> live = objects.SelectMany(o => o.GetComponents<Component>()).ToList();
            foreach (Component c in live)
                if (c.gameObject.activeInHierarchy && started.Add(c)) Send(c, "Start");
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (Component c in live)
                    if (c.gameObject.activeInHierarchy && started.Contains(c)) Send(c, message);
            Input.pressed.Clear();
            foreach (var r in routines.ToList())
                if (clock >= r.until - 1e-6)
                {
                    routines.Remove(r);
                    Run(r.routine);
                }
            if (next == null) return false;
            string name = next;
            next = null;
            Load(name);
            return true;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && ended == null; i--) Frame();
        }

        /// <summary>Runs a coroutine up to its next yield and keeps it until then.</summary>
        internal static void Run(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            double until = routine.Current is WaitForSeconds w ? clock + w.seconds : 0;
            routines.Add((routine, until));
        }

        /// <summary>Presses a key (KeyCode) or button (Jump) for the next frame; false if none is named so.</summary>
        public static bool Press(string name)
        {
            if (name != "Jump" && !Enum.GetNames(typeof(KeyCode)).Contains(name)) return false;
            Input.pressed.Add(name);
            return true;
        }

        public static void HoldAxis(float value) => Input.horizontal = Math.Clamp(value, -1f, 1f);

        /// <summary>A touches B: OnCollisionEnter2D on both, each with the other.</summary>
        public static void Collide(GameObject a, GameObject b) => Contact(a, b, "OnCollisionEnter2D");

        /// <summary>A stops touching B: OnCollisionExit2D on both, each with the other.</summary>
        public static void Leave(GameObject a, GameObject b) => Contact(a, b, "OnCollisionExit2D");

        static void Contact(GameObject a, GameObject b, string message)
        {
            foreach (Component c in a.GetComponents<Component>()) Send(c, message, new Collision2D(b));
            foreach (Component c in b.GetComponents<Component>()) Send(c, message, new Collision2D(a));
        }

        internal static void End(string how)
        {
            ended = how;
            Console.WriteLine("the app ends: " + how);
        }

        /// <summary>Calls one of Unity's messages, a method found by name as Unity does.</summary>
        static void Send(Component c, string message, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            c.GetType().GetMethod(message, flags)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
