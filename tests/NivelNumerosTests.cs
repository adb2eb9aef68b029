/*
 * Drives the NivelNumeros scene, where a drawn word is shown with two numerals, and checks the
 * countdown, the rising images and the scoring of taps. Drawn takes the word's number from the
 * last log line of a command's output. Each test compares that number with the level's two numeral
 * labels to tell which side is right.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NivelNumerosTests
{
    /// <summary>The number of the word drawn last, as lvlNumber logs it.</summary>
    static string Drawn(string output) => output.Split('\n').Last(l => l.StartsWith("log: ")).Substring(5).Trim();

    [Fact]
    public void AfterTheCountdownAWordShowsWithTwoNumeralsThatShowAsTheImagesRise()
    {
        Play.Start("NivelNumeros");
        // At 3.9 s the instruction still shows; by 4.1 s it is gone and the countdown shows 3.
        Play.Do("wait 3.9");
        Assert.True(Play.Shows("instruccion") && !Play.Shows("numero"));
        Play.Do("wait 0.2");
        Assert.Equal("3", Play.Text("numero"));
        Assert.False(Play.Shows("instruccion"));
        string number = Drawn(Play.Do("wait 4"));
        lvlNumber level = GameObject.Find("lvlNumber").GetComponent<lvlNumber>();
        // One of the two numerals is the drawn number, and the other differs from it.
        Assert.Contains(number, new[] { level.leftImage.text, level.rightImage.text });
        Assert.NotEqual(level.leftImage.text, level.rightImage.text);

        Transform image = GameObject.Find("imagen1").transform;
        int shown = 0, hidden = 0;
        // 250 steps of 0.02 s give 5 seconds; on each step that changes visibility, appearing must
        // come with imagen1 rising, and hiding with it not rising.
        for (int i = 0; i < 250; i++)
        {
            bool was = Play.Shows("izquierda");
            float y = image.position.y;
            Play.Do("wait 0.02");
            Assert.Equal(Play.Shows("izquierda"), Play.Shows("derecha"));
            if (Play.Shows("izquierda") == was) continue;
            Assert.Equal(!was, image.position.y > y);
            if (was) hidden++; else shown++;
        }
        Assert.True(shown > 0 && hidden > 0);
    }

    [Fact]
    public void TheNumeralOfTheWordScoresAndTheTenthTapEndsTheRoundOnce()
    {
        Play.Start("NivelNumeros");
        int before = Play.Total;
        string output = Play.Do("wait 8");
        lvlNumber level = GameObject.Find("lvlNumber").GetComponent<lvlNumber>();
        for (int tap = 0; tap < 10; tap++)
        {
            // The first five taps are on the word's numeral, the others on the other one.
            bool leftIsRight = level.leftImage.text == Drawn(output);
            // < binds before ==; for tap 0 with the word's numeral on the right, (true == false)
            // is false, so R is tapped.
            bool left = tap < 5 == leftIsRight;
            // Each tap's output holds the next word's log line, which the next pass reads.
            output = Play.Do("click lvlNumber verificarRespuesta" + (left ? "L" : "R"));
            Assert.Contains(tap < 5 ? "sound: correcto" : "sound: incorrecto", output);
            Assert.Equal(System.Math.Min(tap + 1, 5).ToString(), Play.Text("respuestas"));
        }
        Assert.Equal("5", Play.Text("puntos"));
        Assert.Equal(before + 5, Play.Total);
        // After the tenth tap, further taps play nothing and the total stays the same, so the
        // round ends and adds its points once.
        Assert.DoesNotContain("sound", Play.Do("click lvlNumber verificarRespuestaL", "click lvlNumber verificarRespuestaR", "wait 1"));
        Assert.Equal(before + 5, Play.Total);
    }
}
