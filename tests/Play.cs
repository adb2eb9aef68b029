using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a scene as the example builds it, with the example's commands, and reads the screen.</summary>
static class Play
{
    /// <summary>Starts the scene on Android at normal speed, the axis let go; returns what it printed.</summary>
    public static string Start(string scene)
    {
        Time.timeScale = 1f;
        Application.platform = RuntimePlatform.Android;
        Host.HoldAxis(0f);
        return Output(() => Program.Start(scene));
    }

    public static string Do(params string[] commands) => Output(() => Array.ForEach(commands, Program.Do));

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>The text of an active label, or null.</summary>
    public static string Text(string name) => GameObject.Find(name)?.GetComponent<TextMeshProUGUI>().text;

    public static bool Shows(string name) => GameObject.Find(name) != null;

    public static int Total => PlayerPrefs.GetInt("PuntosGlobales", 0);
}
