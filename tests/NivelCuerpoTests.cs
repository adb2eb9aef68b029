/*
 * Drives the NivelCuerpo scene, where words are dragged onto matching slots. It checks the
 * 60-second timer, snapping and one-time scoring of each word, the delayed final panel, and
 * pausing through Setting. Where reads an object's position, and PlaceAll drops every word exactly
 * on its slot, named by the word plus Black.
 */
using UnityEngine;
using Xunit;

public class NivelCuerpoTests
{
    static Vector3 Where(string name) => GameObject.Find(name).transform.position;

    static void PlaceAll()
    {
        // Each word is dropped at its own slot's position, so every drop snaps and scores.
        foreach (string word in Scenes.Words) Play.Do($"drag {word} {Where(word + "Black").x} {Where(word + "Black").y}");
    }

    [Fact]
    public void TheTimerCountsDownFromSixtyTurningRedInTheLastTenSeconds()
    {
        Play.Start("NivelCuerpo");
        TMPro.TextMeshProUGUI label = GameObject.Find("Timer").GetComponent<TMPro.TextMeshProUGUI>();
        Assert.Equal("60", label.text);
        // At 49 seconds 11 remain and the label is still white; one more second reaches 10 and
        // turns it red.
        Play.Do("wait 49");
        Assert.Equal(("11", Color.white), (label.text, label.color));
        Play.Do("wait 1");
        Assert.Equal(("10", Color.red), (label.text, label.color));
        // The extra 0.1 s makes sure the count has passed zero.
        Play.Do("wait 10.1");
        Assert.Equal("0", label.text);
        // The time running out ends the round.
        Assert.True(Play.Shows("blockPanel"));
    }

    [Fact]
    public void AWordDroppedNearItsSlotSnapsAndScoresOnceAndFartherGoesBack()
    {
        Play.Start("NivelCuerpo");
        Vector3 slot = Where("ChakúkuBlack");
        // An offset of 30 on each axis still snaps, while the 40 used for Gula below does not.
        string output = Play.Do($"drag Chakúku {slot.x + 30} {slot.y + 30}");
        Assert.Equal(slot, Where("Chakúku"));
        Assert.Matches("sound: correcto[123]", output);
        Assert.Equal("1", Play.Text("respuestas"));

        Vector3 start = Where("Gula");
        output = Play.Do($"drag Gula {Where("GulaBlack").x + 40} {Where("GulaBlack").y + 40}");
        Assert.Equal(start, Where("Gula"));
        Assert.Contains("sound: incorrecto", output);
        // A word already placed gives no sound and no second point when dropped again.
        Assert.DoesNotContain("sound", Play.Do($"drag Chakúku {slot.x} {slot.y}"));
        Assert.Equal("1", Play.Text("respuestas"));
    }

    [Fact]
    public void PlacingAllTwelveBlocksAtOnceAndShowsTheTotalTwoSecondsLater()
    {
        Play.Start("NivelCuerpo");
        int before = Play.Total;
        PlaceAll();
        // The block panel goes up at once, and the final panel follows only after two seconds.
        Assert.True(Play.Shows("blockPanel") && !Play.Shows("panelFinal"));
        Play.Do("wait 1.9");
        Assert.False(Play.Shows("panelFinal"));
        Play.Do("wait 0.2");
        Assert.Equal("12", Play.Text("total"));
        Assert.Equal(before + 12, Play.Total);
    }

    [Fact]
    public void SettingPausesTheTimerAndTheEndsWaitAndResumesThem()
    {
        Play.Start("NivelCuerpo");
        // Setting toggles a pause; while it is on, 5 seconds pass with the timer still at 60.
        Play.Do("click lvlCuerpoFin Setting", "wait 5");
        Assert.Equal("60", Play.Text("Timer"));
        Play.Do("click lvlCuerpoFin Setting", "wait 5");
        Assert.Equal("55", Play.Text("Timer"));
        PlaceAll();
        Play.Do("click lvlCuerpoFin Setting", "wait 5");
        Assert.False(Play.Shows("panelFinal"));
        // The two-second delay before the final panel counts only unpaused time.
        Play.Do("click lvlCuerpoFin Setting", "wait 2.1");
        Assert.True(Play.Shows("panelFinal"));
    }
}
