using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the part of Unity's player for the game's scripts. It loads a scene, reads one
/// command a line, carries it out and prints the screen.
/// </summary>
public static class Program
{
    const string Commands = "commands: click OBJECT METHOD [ARG], wait SECONDS, key Escape|Jump, axis X, drag OBJECT X Y, collide A B, leave A B";

    public static void Main(string[] args)
    {
        Console.InputEncoding = Console.OutputEncoding = Encoding.UTF8;
        if (!Start(args.Length > 0 ? args[0] : "Menu")) return;
        string line;
        while (Host.ended == null && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>Loads the scene, runs its first frame and prints it; false for a scene it lacks.</summary>
    public static bool Start(string scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        if (!Host.scenes.ContainsKey(scene))
        {
            Console.WriteLine($"no scene named {scene}; scenes: {string.Join(", ", Host.scenes.Keys)}");
            return false;
        }
        Host.ended = null;
        Host.Load(scene);
        Host.Frame();
        Print();
        return true;
    }

    /// <summary>Carries out one command and prints the screen, or a short message for a wrong one.</summary>
    public static void Do(string line)
    {
        string[] w = line.Normalize().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch ((w[0], w.Length))
            {
                case ("click", 3):
                case ("click", 4):
                    Call(Find(w[1]), w[2], w.Skip(3).ToArray<object>());
                    Frame();
                    break;
                case ("wait", 2):
                    Host.Wait(Number(w[1]));
                    break;
                case ("key", 2):
                    if (!Host.Press(w[1])) throw new ArgumentException($"no key {w[1]}: Escape or Jump");
                    Frame();
                    break;
                case ("axis", 2):
                    Host.HoldAxis(Number(w[1]));
                    break;
                case ("drag", 4):
                    Drag(Find(w[1]), Number(w[2]), Number(w[3]));
                    Frame();
                    break;
                case ("collide", 3):
                    Host.Collide(Find(w[1]), Find(w[2]));
                    Frame();
                    break;
                case ("leave", 3):
                    Host.Leave(Find(w[1]), Find(w[2]));
                    Frame();
                    break;
                default:
                    Console.WriteLine(Commands);
                    return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
            return;
        }
        if (Host.ended == null) Print();
    }

    /// <summary>Runs a frame, and one more when it loaded a scene, so that the scene shows started.</summary>
    static void Frame()
    {
        if (Host.Frame()) Host.Frame();
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no active object named {name}");

    static float Number(string text) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : throw new ArgumentException($"not a number: {text}");

    /// <summary>Calls the public METHOD of a script of OBJECT, as a button does, with the string if given.</summary>
    static void Call(GameObject obj, string method, params object[] args)
    {
        Type[] types = args.Select(a => a.GetType()).ToArray();
        foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, types);
            if (m == null) continue;
            m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return;
        }
        throw new ArgumentException($"{obj.name} has no public {method}({string.Join(", ", types.Select(t => t.Name))})");
    }

    /// <summary>A finger drags OBJECT to (x, y) and lifts it, as the body level's event triggers do.</summary>
    static void Drag(GameObject obj, float x, float y)
    {
        GameObject scene = Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod("DragObject") != null))
            ?? throw new ArgumentException("nothing in this scene can be dragged");
        if (scene.GetComponents<MonoBehaviour>().All(s => s.GetType().GetMethod("Drop" + obj.name) == null))
            throw new ArgumentException($"{obj.name} can't be dragged");
        Input.mousePosition = new Vector3(x, y, 0f);
        Call(scene, "DragObject", obj);
        Call(scene, "Drop" + obj.name);
    }

    static string N(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>One line per active object that shows something: name, position and what it shows.</summary>
    static void Print()
    {
        Console.WriteLine($"== {Host.scene}, {N(Time.time)} s ==");
        foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
        {
            List<string> shows = new List<string>();
            if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI t) shows.Add($"\"{t.text}\" {t.color}");
            if (o.GetComponent<Image>() is Image i) shows.Add($"image {i.color}");
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer s) shows.Add($"sprite {s.color}");
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D r) shows.Add($"velocity ({N(r.velocity.x)}, {N(r.velocity.y)})");
            if (o.GetComponent<Animator>() is Animator a) shows.Add(string.Join(" ", a.parameters.Select(p => $"{p.Key}={p.Value}")));
            if (shows.Count == 0) continue;
            Vector3 p = o.transform.position, k = o.transform.localScale;
            string scale = k.x == 1f && k.y == 1f ? "" : $" scale ({N(k.x)}, {N(k.y)})";
            Console.WriteLine($"{o.name} ({N(p.x)}, {N(p.y)}){scale}: {string.Join(", ", shows)}");
        }
    }
}
