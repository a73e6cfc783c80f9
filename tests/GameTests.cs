/*
 * Drives the whole game end to end through the player's typed commands and checks panel states,
 * saved preferences, the coin balance and console output. Play clears the player, the saved
 * preferences (on a first run), both singletons, the reward callback and ad readiness, then builds
 * the scene, so each test starts from the same state. Then feeds more commands into the running
 * game and returns only what they printed. PlayUnlocked needs two builds, because a saved unlock
 * is read only when a scene is built.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Polymer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static singletons, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the README does, with the start's own scene, and plays it with the
/// player's typed commands (separated here by ';').
/// </summary>
public class GameTests
{
    /// <summary>
    /// Starting with 20 coins, a skip costs 15; the 1.1 s wait passes the delay (between 0.9 and
    /// 1.1 s, per the win test) before the win panel shows.
    /// </summary>
    const string SkipLevel = "click btnPassLevel; click btnPassLevelCost; wait 1.1";
    /// <summary>
    /// Reaches level 2 by skipping level 1, which leaves 5 of the 20 starting coins.
    /// </summary>
    const string ToLevel2 = "click btnPlay; click btnLevel1; " + SkipLevel + "; click btnWinNextLevel";

    /// <summary>
    /// These are read on each access, because every Play replaces both singletons; a cached value
    /// would point at the previous scene.
    /// </summary>
    static UIController ui => UIController.instance;
    static gamePanel gm => UIController.instance.gm;
    static gameController game => gameController.instance;

    /// <summary>Starts the game anew; a first run also forgets the saved progress.</summary>
    internal static string Play(string commands, bool firstRun = true)
    {
        Player.Reset();
        // Preferences are kept on a later run so the rebuilt scene loads progress saved by an
        // earlier Play.
        if (firstRun) PlayerPrefs.DeleteAll();
        // Clearing the singletons and the reward callback leaves nothing from the previous test's
        // scene reachable.
        UIController.instance = null;
        gameController.instance = null;
        UPSDK.UPRewardDidGivenCallback = null;
        // Ads start ready; tests that need the no-ad notice set this to false after Play.
        PolyBaseApi.rewardReady = true;
        Program.BuildScene();
        // The initial commands go through Then, so the returned text also holds the start-up
        // output.
        return Then(commands);
    }

    /// <summary>Starts the game with the level at that index saved as unlocked.</summary>
    internal static string PlayUnlocked(int index, string commands)
    {
        // The first build wipes preferences; the key is saved afterwards, and the second build
        // keeps it. With index 3, the chooser shows buttons 2 and 3 closed and button 4 open.
        Play("");
        PlayerPrefs.SetInt(Date.LEVEL + index, 1);
        return Play(commands, firstRun: false);
    }

    internal static string Then(string commands)
    {
        // A fresh writer on each call makes the result hold only this batch's output; ';' becomes
        // a newline because the player reads one command per line.
        var output = new StringWriter();
        Console.SetOut(output);
        Player.Run(new StringReader(commands.Replace(';', '\n')));
        return output.ToString();
    }

    [Fact]
    public void FirstRunSavesTwentyCoinsAndLaterRunRestoresBalance()
    {
        // Even with no commands, start-up reports analytics, the ad SDK and the banner, and a
        // first run saves 20 coins.
        var output = Play("");
        Assert.Contains("analytics started", output);
        Assert.Contains("ad SDK started", output);
        Assert.Contains("banner shown", output);
        Assert.Equal("NO", PlayerPrefs.GetString(Date.ONEPLAY));
        Assert.Equal(20, PlayerPrefs.GetInt(Date.COIN));
        Assert.True(ui.menuPanel.activeSelf);
        Assert.False(ui.gamePanel.activeSelf || ui.choseLevelPanel.activeSelf);
        // Rebuilding without a wipe must load 7, not reset to 20, so the balance comes from
        // preferences.
        PlayerPrefs.SetInt(Date.COIN, 7);
        Play("", firstRun: false);
        Assert.Equal(7, game.coin);
    }

    [Fact]
    public void MenuButtonsOpenTheirPanelsAndCloseReturns()
    {
        Play("");
        // Each panel has its own btnClose, and each one returns to the menu.
        foreach (var (button, panel) in new[] { ("btnPlay", ui.choseLevelPanel), ("btnMoreGame", ui.moreGamePanel), ("btnProtect", ui.protectPanel) })
        {
            Then("click " + button);
            Assert.True(panel.activeSelf && !ui.menuPanel.activeSelf);
            Then("click btnClose");
            Assert.True(!panel.activeSelf && ui.menuPanel.activeSelf);
        }
    }

    [Fact]
    public void MoreGamesOpensTheStoreSetOfTheChannel()
    {
        // With the default isTap, all four buttons open links on one store host; clearing isTap
        // switches the links to the other host.
        var output = Play("click btnMoreGame; click btnDM1; click btnDM2; click btnBY; click btnTL");
        Assert.Equal(4, Regex.Matches(output, "OpenURL https://www.taptap.com/").Count);
        ui.moreGamePanel.GetComponent<moreGamePanel>().isTap = false;
        output = Then("click btnDM1; click btnTL");
        Assert.Equal(2, Regex.Matches(output, "OpenURL https://m.3839.com/").Count);
    }

    [Fact]
    public void BackKeyReturnsPausesHidesAndQuits()
    {
        Play("");
        foreach (var (button, panel) in new[] { ("btnPlay", ui.choseLevelPanel), ("btnMoreGame", ui.moreGamePanel), ("btnProtect", ui.protectPanel) })
        {
            // Back on any of the three menu panels returns to the menu.
            Then("click " + button + "; back");
            Assert.True(!panel.activeSelf && ui.menuPanel.activeSelf);
        }
        // During a level, back pauses, setting the time scale to 0.
        Then("click btnPlay; click btnLevel1; back");
        Assert.True(gm.pauseObj.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Without a ready ad, the coin button shows the no-ad notice, and back hides it.
        PolyBaseApi.rewardReady = false;
        Then("click btnPauseClose; click btnAddCoin");
        Assert.True(ui.NoAdvPanel.activeSelf);
        Then("back");
        Assert.False(ui.NoAdvPanel.activeSelf);
        // The quit line must be the last output, even after a trailing show.
        var output = Then("click btnPauseChoseLevel; click btnClose; back; show");
        Assert.EndsWith("Application.Quit\n", output);
    }

    [Fact]
    public void ChooserShowsSavedProgressAndMovesPages()
    {
        PlayUnlocked(3, "click btnPlay");
        var chose = ui.choseLevel;
        // Indices map to levels one higher: index 3 opens level 4, while levels 2 and 3 stay
        // closed.
        Assert.Equal(Enumerable.Range(1, 20).Select(i => "关卡" + i), chose.txtlevel.Select(text => text.text));
        Assert.Equal(new[] { "pic/levelopen/1", "pic/levelclose/2", "pic/levelclose/3", "pic/levelopen/4" },
            chose.btnLevel.Take(4).Select(button => button.GetComponent<Image>().sprite.name));
        // A 250 px leftward swipe moves to page 1; the page slides from x 540 to 540 - 1060 = -520
        // within the 3 s wait.
        Then("down 800 960; up 550 960; wait 3");
        Assert.Equal(1, chose.index);
        Assert.Equal(540 - 1060, chose.page.transform.position.x, 0);
        // One step right and two left end clamped at page 0.
        Then("click btnRight; click btnLeft; click btnLeft; wait 3");
        Assert.Equal(0, chose.index);
        Assert.Equal(540, chose.page.transform.position.x, 0);
    }

    [Fact]
    public void SwipeNeedsTwoHundredPixelsAndStaysWithinFivePages()
    {
        // A 199 px swipe is below the threshold, and a rightward swipe on page 0 cannot go lower.
        Play("click btnPlay; down 800 960; up 601 960; down 500 960; up 900 960");
        Assert.Equal(0, ui.choseLevel.index);
        // Four rounds ask for eight steps forward, but the index stops at 4.
        Then(string.Concat(Enumerable.Repeat("down 800 960; up 600 960; click btnRight;", 4)));
        Assert.Equal(4, ui.choseLevel.index);
    }

    [Fact]
    public void UnlockedLevelStartsInTheContainer()
    {
        // The level prefab is instantiated under the level container, labelled with its number,
        // with the skip button visible.
        Play("click btnPlay; click btnLevel1");
        Assert.Equal("Level1(Clone)", game.levelPre.name);
        Assert.Same(ui.level.transform, game.levelPre.transform.parent);
        Assert.Equal("关卡 1", gm.txtLevel.text);
        Assert.True(ui.gamePanel.activeSelf && gm.btnPassLevel.gameObject.activeSelf && !ui.choseLevelPanel.activeSelf);
        Assert.Equal(gameModel.play, game.currentModel);
    }

    [Fact]
    public void LockedLevelOffersATrialByAdWhoseWinUnlocksNothing()
    {
        // Level 17 is locked on a first run, so it offers a trial instead of starting.
        Play("click btnPlay; click btnLevel17");
        Assert.True(ui.choseLevel.tryPlay.activeSelf);
        Then("click btnTryClose");
        Assert.False(ui.choseLevel.tryPlay.activeSelf);
        // The trial ad starts the level in test mode with the skip button hidden.
        var output = Then("click btnLevel17; click btnAdv");
        Assert.Contains("rewarded ad played: AD_TRY", output);
        Assert.Equal("Level17(Clone)", game.levelPre.name);
        Assert.Equal("关卡 17", gm.txtLevel.text);
        Assert.True(game.isTest && !gm.btnPassLevel.gameObject.activeSelf && !ui.choseLevel.tryPlay.activeSelf);
        // Winning a trial returns to the chooser and saves no unlock: key 17 (level 18) stays 0
        // and button 18 stays closed.
        Then("down 240 960 end1; enter end2; up 840 960; wait 1.1; click btnWinNextLevel");
        Assert.True(ui.choseLevelPanel.activeSelf && !game.isTest);
        Assert.Equal(0, PlayerPrefs.GetInt(Date.LEVEL + 17));
        Assert.Equal("pic/levelclose/18", ui.choseLevel.btnLevel[17].GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void NoAdNoticeHidesAfterATapOrOneAndAHalfSeconds()
    {
        Play("click btnPlay; click btnLevel1");
        PolyBaseApi.rewardReady = false;
        Then("click btnAddCoin");
        Assert.True(ui.NoAdvPanel.activeSelf);
        // A tap anywhere hides the notice; otherwise it hides after 1.5 s, and no coins are given.
        Then("down 10 10; up 10 10");
        Assert.False(ui.NoAdvPanel.activeSelf);
        Then("click btnAddCoin; wait 1.5");
        Assert.False(ui.NoAdvPanel.activeSelf);
        Assert.Equal(20, game.coin);
    }

    [Fact]
    public void PauseFreezesAndOffersResumeRestartAndChooser()
    {
        Play("click btnPlay; click btnLevel1; click btnPause");
        Assert.True(gm.pauseObj.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Then("click btnPauseClose");
        Assert.True(!gm.pauseObj.activeSelf && Time.timeScale == 1);
        var first = game.levelPre;
        // Restart replaces the level instance but leaves exactly one child in the container, and
        // time runs again.
        Then("click btnPause; click btnPauseRestart");
        Assert.NotSame(first, game.levelPre);
        Assert.Equal(1, ui.level.transform.childCount);
        Assert.Equal(1, Time.timeScale);
        // Leaving for the chooser empties the container.
        Then("click btnPause; click btnPauseChoseLevel");
        Assert.True(ui.choseLevelPanel.activeSelf && !ui.gamePanel.activeSelf);
        Assert.Equal(0, ui.level.transform.childCount);
    }

    [Fact]
    public void LevelTwoClockFailsUnlessPaused()
    {
        // Level 2 runs a 20 s clock, so 21.1 s without input fails it.
        Play(ToLevel2 + "; wait 21.1");
        Assert.True(gm.fail.activeSelf);
        // After btnPause on this level, the same wait shows neither the fail nor the pause panel,
        // and play continues.
        Play(ToLevel2 + "; click btnPause; wait 21.1");
        Assert.False(gm.fail.activeSelf || gm.pauseObj.activeSelf);
        Assert.Equal(gameModel.play, game.currentModel);
    }

    [Fact]
    public void HintCostsTenCoinsOnceAndAnAdGivesItFree()
    {
        Play("click btnPlay; click btnLevel1; click btnPrompt");
        // The first hint with 20 coins offers the 10-coin purchase rather than the hint.
        Assert.True(gm.promptObj.activeSelf && gm.promptCostCoin.activeSelf && !gm.prompt.activeSelf);
        // Paying saves 10 coins; reopening shows the hint with no second charge.
        Then("click btnPromptCost; click btnPromptContinue; click btnPrompt");
        Assert.Equal(10, game.coin);
        Assert.Equal(10, PlayerPrefs.GetInt(Date.COIN));
        Assert.True(gm.promptObj.activeSelf && gm.prompt.activeSelf);
        Assert.Equal(Date.PromptText(0), gm.txtPrompt.text);
        // Re-entering level 1 forgets the bought hint, and 9 coins is below the cost, so the ad
        // offer appears; the ad grants the hint without spending coins.
        game.coin = 9;
        Then("click btnPromptContinue; click btnPause; click btnPauseChoseLevel; click btnLevel1; click btnPrompt");
        Assert.True(gm.noPromptObj.activeSelf && !gm.promptObj.activeSelf);
        Then("click btnNoPromptAdv");
        Assert.True(gm.promptObj.activeSelf && gm.prompt.activeSelf && !gm.noPromptObj.activeSelf);
        Assert.Equal(9, game.coin);
    }

    [Fact]
    public void SkipCostsFifteenCoinsOrOffersAnAdUntilAffordable()
    {
        // 20 - 15 leaves 5 saved coins, and the win follows the skip.
        Play("click btnPlay; click btnLevel1; click btnPassLevel");
        Assert.True(gm.passLevelObj.activeSelf);
        Then("click btnPassLevelCost; wait 1.1");
        Assert.Equal(5, PlayerPrefs.GetInt(Date.COIN));
        Assert.True(gm.win.activeSelf && !gm.passLevelObj.activeSelf);
        // With 5 coins, skip offers an ad; its 10 coins make 15, so the skip panel opens.
        Then("click btnWinNextLevel; click btnPassLevel");
        Assert.True(gm.noPassLevelObj.activeSelf);
        Then("click btnNoPassLevelAdv");
        Assert.Equal(15, game.coin);
        Assert.True(gm.passLevelObj.activeSelf && !gm.noPassLevelObj.activeSelf);
    }

    [Fact]
    public void StaleSkipPanelChargesNothingBelowFifteen()
    {
        // The skip panel is opened at 20 coins, then the hint leaves 10; buying from that panel
        // charges nothing and wins nothing.
        Play("click btnPlay; click btnLevel1; click btnPassLevel; click btnPrompt; click btnPromptCost; click btnPassLevelCost; wait 1.1");
        Assert.Equal(10, game.coin);
        Assert.False(gm.win.activeSelf);
    }

    [Fact]
    public void CoinAdAddsTenSavedCoinsAndTheCounterFollows()
    {
        // The coin ad adds 10 to the starting 20, and both the saved value and the counter show
        // 30.
        var output = Play("click btnPlay; click btnLevel1; click btnAddCoin");
        Assert.Contains("rewarded ad played: REWARD_VIDEO", output);
        Assert.Equal(30, PlayerPrefs.GetInt(Date.COIN));
        Assert.Equal("30", gm.txtCoin.text);
    }

    [Fact]
    public void WinUnlocksTheNextLevelAndOffersNextOrRestart()
    {
        // At 0.9 s the win text, the saved unlock and the open button for level 2 are already set,
        // but the panel and success sound only come 0.2 s later.
        Play("click btnPlay; click btnLevel1; click btnPassLevel; click btnPassLevelCost; wait 0.9");
        Assert.Equal(Date.WinText(0), gm.txtWin.text);
        Assert.Equal(1, PlayerPrefs.GetInt(Date.LEVEL + 1));
        Assert.Equal("pic/levelopen/2", ui.choseLevel.btnLevel[1].GetComponent<Image>().sprite.name);
        Assert.False(gm.win.activeSelf);
        Assert.Contains("audSucess plays", Then("wait 0.2"));
        Assert.True(gm.win.activeSelf);
        Then("click btnWinRestart");
        Assert.True(!gm.win.activeSelf && game.currentModel == gameModel.play && game.levelPre.name == "Level1(Clone)");
        // The ad tops 5 coins back up to 15 so the second skip is affordable.
        Then("click btnAddCoin; " + SkipLevel + "; click btnWinNextLevel");
        Assert.Equal("Level2(Clone)", game.levelPre.name);
        Assert.Equal("关卡 2", gm.txtLevel.text);
        // Level 2 is now unlocked, so it starts without the trial offer.
        Then("click btnPause; click btnPauseChoseLevel; click btnLevel2");
        Assert.False(ui.choseLevel.tryPlay.activeSelf);
        Assert.Equal("Level2(Clone)", game.levelPre.name);
    }

    [Fact]
    public void NextAfterTheLastLevelReturnsToTheChooser()
    {
        // Level 20 has no successor, so next returns to the chooser and leaves the container
        // empty.
        PlayUnlocked(19, "click btnPlay; click btnLevel20; " + SkipLevel + "; click btnWinNextLevel");
        Assert.True(ui.choseLevelPanel.activeSelf && !ui.gamePanel.activeSelf);
        Assert.Equal(0, ui.level.transform.childCount);
    }

    [Fact]
    public void FailShowsThePanelAfterASecondAndOffersRestartOrChooser()
    {
        var output = Play(ToLevel2 + "; wait 21.1");
        Assert.Contains("audFail plays", output);
        Assert.Equal("", gm.txtFail.text);
        Assert.Equal("给我提示", gm.txtFailPrompt.text);
        Then("click btnFailRestart");
        Assert.True(!gm.fail.activeSelf && game.currentModel == gameModel.play);
        // Restart resets the level 2 clock to 20 s.
        Assert.Equal(20, game.levelPre.GetComponent<level2>().time, 1);
        Then("wait 21.1; click btnFailChoseLevel");
        Assert.True(ui.choseLevelPanel.activeSelf && !ui.gamePanel.activeSelf);
    }

    [Fact]
    public void ClosingTheHintAfterAFailureRestartsTheLevel()
    {
        Play(ToLevel2 + "; wait 21.1");
        var failed = game.levelPre;
        // After a failure with no hint bought, the hint plays an ad; continuing then restarts the
        // level as a new single instance with a full clock.
        Assert.Contains("rewarded ad played", Then("click btnFailPrompt; click btnPromptContinue; wait 0.1"));
        Assert.False(gm.fail.activeSelf || gm.promptObj.activeSelf);
        Assert.Equal(gameModel.play, game.currentModel);
        Assert.NotSame(failed, game.levelPre);
        Assert.Equal(1, ui.level.transform.childCount);
        Assert.Equal(20, game.levelPre.GetComponent<level2>().time, 0);
        // The hint stays granted across that restart, so a second failure shows it without an ad.
        Assert.DoesNotContain("rewarded ad played", Then("wait 21.1; click btnFailPrompt"));
        Assert.True(gm.promptObj.activeSelf && gm.prompt.activeSelf);
        Then("click btnPromptContinue; wait 0.1");
        Assert.True(!gm.fail.activeSelf && game.currentModel == gameModel.play);
    }
}
