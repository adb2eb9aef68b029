/*
 * Drives the example's scenes through Play and checks the printed text, label texts and
 * Host.ended. Example runs the built program as a separate dotnet process with its input closed,
 * so Main prints the Menu's first frame and then stops reading. The child's working directory
 * decides which PlayerPrefs.txt it reads.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>Runs the built example in a folder with no input and returns what it printed.</summary>
    static string Example(string folder)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { typeof(Program).Assembly.Location })
        { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process example = Process.Start(start);
        // Closed input makes Console.ReadLine return null at once, so the child's command loop
        // ends after the first print.
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }

    [Fact]
    public void MenuShowsTheSavedTotalAgainAfterARestart()
    {
        // A new temporary folder holds no PlayerPrefs.txt, so the child starts from an empty store
        // and prints 0.
        Assert.Contains("puntosGlobales (0, 300): \"0\"", Example(Directory.CreateTempSubdirectory().FullName));
        PlayerPrefs.SetInt("PuntosGlobales", Play.Total + 5);
        // Save writes PlayerPrefs.txt into this process's working directory, which is the folder
        // the next child run starts in.
        PlayerPrefs.Save();
        Assert.Contains($"puntosGlobales (0, 300): \"{Play.Total}\"", Example(Environment.CurrentDirectory));
    }

    [Fact]
    public void AMenuButtonOpensASceneAndEscapeComesBack()
    {
        Play.Start("Menu");
        // The fourth word is passed as a string, so Program.Call looks for a public
        // LoadScene(string) on the object's scripts.
        Play.Do("click ControlladorScene LoadScene Numeros");
        Assert.Equal("1", Play.Text("Number"));
        Play.Do("key Escape");
        Assert.Equal(Play.Total.ToString(), Play.Text("puntosGlobales"));
    }

    [Fact]
    public void EscapeEndsTheAppThroughTheActivityOnAndroidAndSalirThroughQuitElsewhere()
    {
        Play.Start("Menu");
        Assert.Contains("the app ends", Play.Do("key Escape"));
        // GetStatic joins names with dots, so the activity's finish ends the app under this dotted
        // name.
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.finish", Host.ended);
        Play.Start("Menu");
        // The platform is a static field, so LinuxPlayer stays set for any later test in the same
        // process.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Play.Do("click ControlladorScene cerrarAplicacion");
        Assert.Equal("Application.Quit", Host.ended);
    }

    [Fact]
    public void ColoresStepsThroughTheEightColoursWrappingAtBothEnds()
    {
        Play.Start("Colores");
        Assert.Equal("Bunchikônke", Play.Text("colorText"));
        // Traced: the colours start at Bunchikônke, a left step wraps to Niakônke with black, and
        // two right steps pass the wrap again to reach Akáni with yellow.
        Play.Do("click ColorChanger OnLeftButtonClick");
        Assert.Equal("Niakônke", Play.Text("colorText"));
        Assert.Equal(Color.black, GameObject.Find("colorImage").GetComponent<Image>().color);
        Play.Do("click ColorChanger OnRightButtonClick", "click ColorChanger OnRightButtonClick");
        Assert.Equal("Akáni", Play.Text("colorText"));
        Assert.Equal(Color.yellow, GameObject.Find("colorImage").GetComponent<Image>().color);
    }

    [Fact]
    public void NumerosStepsThroughTheTenNumbersWrappingAtBothEnds()
    {
        Play.Start("Numeros");
        Assert.Equal(("1", "Ijkwa"), (Play.Text("Number"), Play.Text("Texto")));
        // A left step from 1 wraps to 10, and two right steps go 10 → 1 → 2.
        Play.Do("click NumberChange OnLeftButtonClick");
        Assert.Equal(("10", "Ugwa"), (Play.Text("Number"), Play.Text("Texto")));
        Play.Do("click NumberChange OnRightButtonClick", "click NumberChange OnRightButtonClick");
        Assert.Equal(("2", "Moga"), (Play.Text("Number"), Play.Text("Texto")));
    }

    [Fact]
    public void TappingABodyWordToastsItsSpanishWordAndAnUnknownWordIsOnlyLogged()
    {
        Play.Start("Cuerpo");
        string output = Play.Do("click Kôsa GetText");
        Assert.Contains("toast (Green, 2 s): Pie", output);
        Assert.Contains("sound: cambiar", output);
        // Only the text changes, so the object is still found as Kôsa while its text no longer
        // matches.
        GameObject.Find("Kôsa").GetComponent<TMPro.TextMeshProUGUI>().text = "Kosa";
        output = Play.Do("click Kôsa GetText");
        Assert.Contains("log: No se encontró el número correspondiente para el texto: Kosa", output);
        Assert.DoesNotContain("toast", output);
        Assert.DoesNotContain("sound", output);
    }

    [Fact]
    public void AMistypedCommandOrNamePrintsAMessageAndTheExampleReadsOn()
    {
        Play.Start("Colores");
        Assert.StartsWith("commands:", Play.Do("clik ColorChanger OnLeftButtonClick"));
        // Names are compared exactly, so a wrong letter case is reported as a missing object.
        Assert.Equal("no active object named Colorchanger", Play.Do("click Colorchanger OnLeftButtonClick").Trim());
        Assert.Equal("ColorChanger has no public OnLeft()", Play.Do("click ColorChanger OnLeft").Trim());
        Play.Do("click ColorChanger OnLeftButtonClick");
        Assert.Equal("Niakônke", Play.Text("colorText"));
    }
}
