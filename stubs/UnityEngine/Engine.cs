// Stand-in for the Unity engine (namespace UnityEngine): the members that the game's scripts call,
// with the behaviour they expect of them. It runs inside the host of Host.cs, not in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        /// <summary>Belongs to the loaded scene, as an object made in code does in Unity.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string value) => tag == value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>An active object of that name, or null.</summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        /// <summary>Set by the host: an object is active only while its parent is.</summary>
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Host.Run(routine);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color yellow => new Color(1f, 1f, 0f);
        public static Color blue => new Color(0f, 0f, 1f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color black => new Color(0f, 0f, 0f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static float Abs(float f) => Math.Abs(f);

        /// <summary>Goes from 0 up to length and back down as t grows, over and over.</summary>
        public static float PingPong(float t, float length)
        {
            float cycle = t % (2f * length);
            if (cycle < 0f) cycle += 2f * length;
            return length - Math.Abs(cycle - length);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        public static float value => (float)random.NextDouble();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.clock;
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static float horizontal;
        /// <summary>Where the finger is, in screen pixels; the host sets it.</summary>
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0f;
    }

    /// <summary>Kept in a file in the working directory: Save writes it, the first read loads it.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>Android, the game's target; a test may set it.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void Quit() => Host.End("Application.Quit");
    }

    public class AndroidJavaObject
    {
        readonly string name;
        public AndroidJavaObject(string name) { this.name = name; }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);

        /// <summary>The activity's finish ends the program; nothing else is called.</summary>
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "finish") Host.End(name + ".finish");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>A placeholder for a sound: it has only a name.</summary>
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("sound: " + clip?.name);
    }

    public class Animator : Component
    {
        /// <summary>The parameters set, for the host to show.</summary>
        public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public enum ForceMode2D { Impulse }

    /// <summary>No physics is simulated: the body keeps its velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}
