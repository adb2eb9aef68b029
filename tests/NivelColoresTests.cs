/*
 * Drives the NivelColores scene through Play commands and checks three behaviours: a colour quiz
 * that counts down, scores right swatches and adds its points to the saved total; the character's
 * walking, facing and grounded jumping; and a bean that patrols back and forth. Swatches reads the
 * scene's private colour table, so each quiz step can pick the right or wrong swatch without
 * knowing the colours beforehand.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class NivelColoresTests
{
    /// <summary>The swatch of question n that has the colour of the word asked, then the other one.</summary>
    static (string right, string wrong) Swatches(int n)
    {
        // Question n must be on screen, because GameObject.Find returns null for an inactive
        // swatch or label, and the dictionary lookup throws if the asked word has no colour entry.
        TextMeshProAppearing quiz = GameObject.Find("person").GetComponent<TextMeshProAppearing>();
        // The word-to-colour table is private, so it is read by reflection, and renaming that
        // field breaks every quiz step here.
        Dictionary<string, Color> colores = (Dictionary<string, Color>)typeof(TextMeshProAppearing)
            .GetField("colorDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(quiz);
        // Only the left swatch is compared, and the right one is taken to be the other.
        bool left = GameObject.Find("izquierda" + n).GetComponent<SpriteRenderer>().color.Equals(colores[Play.Text("pregunta")]);
        return left ? ("izquierda" + n, "derecha" + n) : ("derecha" + n, "izquierda" + n);
    }

    [Fact]
    public void TheQuizCountsDownScoresRightSwatchesAndAddsTheScoreToTheTotal()
    {
        Play.Start("NivelColores");
        int before = Play.Total;
        // After 4 seconds the countdown shows 3 and no swatch is out yet; 4 more seconds bring
        // question 1.
        Play.Do("wait 4");
        Assert.Equal("3", Play.Text("pregunta"));
        Assert.False(Play.Shows("izquierda1"));
        Play.Do("wait 4");
        // The output of Do carries the sounds played, so a right touch must print the correct
        // sound.
        Assert.Contains("sound: correcto", Play.Do($"collide person {Swatches(1).right}"));
        Assert.Equal("1", Play.Text("respuestas"));
        Assert.True(Play.Shows("izquierda2") && Play.Shows("derecha2") && !Play.Shows("izquierda1"));

        // A wrong try keeps the question and withholds its point.
        (string right, string wrong) = Swatches(2);
        Assert.Contains("sound: incorrecto", Play.Do($"collide person {wrong}"));
        Assert.True(Play.Shows("izquierda2"));
        // Touching the right swatch after a miss plays no correct sound, but it still moves on to
        // question 3, which the next step relies on.
        Assert.DoesNotContain("sound: correcto", Play.Do($"collide person {right}"));
        Assert.Equal("1", Play.Text("respuestas"));

        Play.Do($"collide person {Swatches(3).right}");
        Assert.Equal("2", Play.Text("puntos"));
        // Two of the three answers were right, so the saved total grows by exactly 2.
        Assert.Equal(before + 2, Play.Total);

        // A wrong try on the last question withholds its point too.
        Play.Start("NivelColores");
        // 8 seconds cover the countdown and bring question 1, as the two 4-second waits do above.
        Play.Do("wait 8");
        Play.Do($"collide person {Swatches(1).right}");
        Play.Do($"collide person {Swatches(2).right}");
        (right, wrong) = Swatches(3);
        Play.Do($"collide person {wrong}", $"collide person {right}");
        Assert.Equal("2", Play.Text("puntos"));
    }

    [Fact]
    public void TheCharacterWalksFacingItsWayAndJumpsOnceFromTheGround()
    {
        Play.Start("NivelColores");
        GameObject person = GameObject.Find("person");
        Rigidbody2D body = person.GetComponent<Rigidbody2D>();
        Animator animator = GameObject.Find("sprite").GetComponent<Animator>();
        // 0.04 s is enough for the walk to start: axis -1 gives a speed of -3 and flips the scale
        // to -0.2, the mirror of the right-facing 0.2.
        Play.Do("axis -1", "wait 0.04");
        Assert.Equal((-3f, -0.2f, 1f), (body.velocity.x, person.transform.localScale.x, animator.parameters["Caminar"]));
        // With the axis let go, the on-screen buttons alone turn the character.
        Play.Do("axis 0", "click person OnRightButtonPressed");
        Assert.Equal(0.2f, person.transform.localScale.x);
        Play.Do("click person OnRightButtonReleased", "click person OnClickLeftButtonPressed");
        Assert.Equal(-0.2f, person.transform.localScale.x);

        // The character starts without a ground contact, so a jump needs one first.
        Assert.DoesNotContain("sound: salto", Play.Do("key Jump"));
        Play.Do("collide person ground");
        Assert.Equal(true, animator.parameters["enPiso"]);
        Assert.Contains("sound: salto", Play.Do("key Jump"));
        Assert.Equal(7f, body.velocity.y);
        // Leaving the ground takes the jump away for the button just as for the key.
        Assert.DoesNotContain("sound: salto", Play.Do("leave person ground", "click person OnJumpButtonClicked"));
        Play.Do("collide person ground", "click person OnJumpButtonClicked");
        // The second jump adds 7 to the vertical speed left from the first rather than setting it,
        // since no time has passed: 7 + 7 = 14.
        Assert.Equal(14f, body.velocity.y);
        // The jump leaves the ground; walking off it after landing leaves no jump in the air.
        Play.Do("leave person ground", "collide person ground", "leave person ground");
        Assert.DoesNotContain("sound: salto", Play.Do("key Jump"));
    }

    [Fact]
    public void TheBeanGoesBackAndForthFacingTheWayItMoves()
    {
        Play.Start("NivelColores");
        Transform bean = GameObject.Find("bean").transform;
        bool left = false, right = false;
        // 1600 steps of 0.02 s give 32 seconds, long enough to see both directions.
        for (int i = 0; i < 1600; i++)
        {
            float x = bean.position.x;
            Play.Do("wait 0.02");
            float dx = bean.position.x - x;
            // Steps without movement are skipped, so the facing is only checked against an actual
            // move.
            if (dx != 0f) Assert.Equal(dx < 0f ? -1f : 1f, bean.localScale.x);
            // The patrol must stay between x = 2 and x = 17 on every step.
            Assert.InRange(bean.position.x, 2f, 17f);
            left |= dx < 0f;
            right |= dx > 0f;
        }
        Assert.True(left && right);
    }
}
