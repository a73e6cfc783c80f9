/*
 * Plays levels 13 to 19 through pointer and click commands and checks each level's own state along
 * with the shared win and fail panels. PlayLevel saves the unlock of the level below so the chosen
 * one starts without a trial, Drag builds a press-move-release sequence on a named object, and
 * AssertWon checks the win panel against the text for the level's zero-based index.
 */
using System;
using UnityEngine;
using Xunit;
using static GameTests;

/// <summary>Levels 13 to 19, played through the start's own prefabs.</summary>
public class LevelTests
{
    static gamePanel gm => UIController.instance.gm;
    static gameController game => gameController.instance;

    /// <summary>Starts the game with level number unlocked and plays it.</summary>
    static string PlayLevel(int number, string commands)
    {
        // Unlock index n-1 opens level n, as a level 1 win saves index 1 to open level 2.
        return PlayUnlocked(number - 1, "click btnPlay; click btnLevel" + number + "; " + commands);
    }

    /// <summary>
    /// E.g. ("tile3", "390 1110", "690 1110") gives "down 390 1110 tile3; move 690 1110; up 690
    /// 1110".
    /// </summary>
    static string Drag(string name, string from, string to) => $"down {from} {name}; move {to}; up {to}";

    static void AssertWon(int number)
    {
        Assert.True(gm.win.activeSelf);
        Assert.Equal(Date.WinText(number - 1), gm.txtWin.text);
    }

    [Fact]
    public void Level13IsWonWhenEveryTileIsSwappedHome()
    {
        // Two swaps give two moves, and the win appears after 1.1 s.
        PlayLevel(13, Drag("tile3", "390 1110", "690 1110") + "; " + Drag("tile2", "390 810", "690 1110"));
        Assert.Equal(2, game.levelPre.GetComponent<level13>().movedCount);
        Then("wait 1.1");
        AssertWon(13);
    }

    [Fact]
    public void Level14AllowsFiveSwapsUntilItsHintIsBought()
    {
        var swap = Drag("tile4", "690 810", "390 810") + "; " + Drag("tile2", "690 810", "390 810") + "; ";
        // Five drags count five moves, leaving imgs[1].changeIndex at 3.
        PlayLevel(14, swap + swap + Drag("tile4", "690 810", "390 810") + "; " + Drag("tile2", "690 810", "390 810"));
        var level = game.levelPre.GetComponent<level13>();
        Assert.Equal(5, level.movedCount);
        Assert.Equal(3, level.imgs[1].changeIndex);
        // After the hint is bought, a sixth drag released where it began still counts and sets
        // changeIndex to 2.
        Then("click btnPrompt; click btnPromptCost; click btnPromptContinue; " + Drag("tile2", "390 810", "390 810"));
        Assert.Equal(6, level.movedCount);
        Assert.Equal(2, level.imgs[1].changeIndex);
    }

    /// <summary>Waits for the marker to be inside (or well outside) the target, then taps twice; the
    /// second tap falls in the freeze after the first and must not count.</summary>
    static void TapLevel15(bool hit)
    {
        var level = game.levelPre.GetComponent<level15>();
        // Distance from the marker to the target centre at 318 * (ramFillA - 0.5); e.g. ramFillA
        // 0.75 puts the centre at 79.5.
        Func<float> gap = () => Math.Abs(level.imgGreen.rectTransform.localPosition.x - 318 * (level.ramFillA - 0.5f));
        // Each empty command advances one frame, for at most 500 frames, until the gap is under 14
        // for a hit or over 30 for a miss.
        for (int frame = 0; frame < 500 && (hit ? gap() >= 14 : gap() <= 30); frame++) Then("");
        Then("click Level15(Clone); click Level15(Clone); wait 0.6");
    }

    [Fact]
    public void Level15IsLostByAMissAndWonByFiveHits()
    {
        // A miss fails the level after a further 0.5 s; after restart, five hits give 5/5 and the
        // win follows 1 s later.
        PlayLevel(15, "");
        TapLevel15(hit: false);
        Then("wait 0.5");
        Assert.True(gm.fail.activeSelf);
        Then("click btnFailRestart");
        for (int hits = 0; hits < 5; hits++) TapLevel15(hit: true);
        Assert.Equal("游戏进度:5/5", game.levelPre.GetComponent<level15>().txtProgram.text);
        Then("wait 1");
        AssertWon(15);
    }

    [Fact]
    public void Level16IsWonByDraggingTheRopeOntoItsTarget()
    {
        // After the drag, 1.5 s shows player sprite level16/3 and the win.
        PlayLevel(16, Drag("rope", "240 560", "840 1360") + "; wait 1.5");
        Assert.True(game.levelPre.GetComponent<level16>().imgPlayer.sprite.name == "level16/3");
        AssertWon(16);
    }

    [Fact]
    public void Level17IsWonOnlyByReleasingOverTheOtherEnd()
    {
        // Releasing without entering end2, or starting the drag from end2, wins nothing.
        PlayLevel(17, "down 240 960 end1; up 840 960; down 840 960 end2; enter end2; up 840 960; wait 1.1");
        Assert.False(gm.win.activeSelf);
        Then("down 240 960 end1; enter end2; up 840 960; wait 1.1");
        Assert.True(game.levelPre.GetComponent<level17>().imgRope.activeSelf);
        AssertWon(17);
    }

    [Fact]
    public void Level18IsWonByPullingTheArrowUpMoreThanTwentyPixels()
    {
        // A 20 px pull does not start the animation; 21 px wins.
        PlayLevel(18, "down 540 760 arrow; up 540 780; wait 1.5");
        Assert.False(game.levelPre.GetComponent<level18>().isPlayAni);
        Then("down 540 760 arrow; up 540 781; wait 1.5");
        AssertWon(18);
    }

    [Fact]
    public void Level19IsWonWhenBothItemsReachTheTargetAndTheCarDrives()
    {
        // Both items must reach the target; 6 s lets the car drive before the win.
        PlayLevel(19, Drag("item1", "240 560", "840 1360") + "; " + Drag("item2", "540 560", "840 1360") + "; wait 6");
        AssertWon(19);
    }
}
