// The rules, branches and error paths that the jobs rest on.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Pins the rules under the jobs by calling QuestManager and HammerTrigger methods directly or by
/// forcing state such as Timeleft, HammerLevel, levelno or the saved Quest, then reading back text,
/// PlayerPrefs and active objects. Each test starts from the fresh state of the Play constructor. A
/// test that fails twice in one method resets timeScale itself, because game over leaves it at
/// 0.001.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void IntroVideoOffShowsTheLoadingCanvasEveryTime()
    {
        // With ifVideo false, every load of MainMenu opens the loading canvas, including the
        // second, unlike the once-a-run intro path.
        Program.Set("PlayVideo", "ifVideo", "false");
        for (int i = 0; i < 2; i++)
        {
            Host.Load("MainMenu");
            Assert.True(Shown("LoadingCanvas") && Shown("MainCamera"));
            Assert.False(Shown("Video") || Shown("MainCanvas"));
        }
    }

    [Fact]
    public void TimerRoundsSecondsAndCarriesIntoMinutes()
    {
        QuestManager qm = Level(0);
        // Seconds are rounded before the minutes are split off. 59.6 becomes 60, shown as 01:00;
        // 125.6 becomes 126, which is 2 minutes 6 seconds; 9.4 rounds down to 9.
        qm.UpdateLevelTimer(59.6f);
        Assert.Equal("01:00", qm.TimerText.text);
        qm.UpdateLevelTimer(125.6f);
        Assert.Equal("02:06", qm.TimerText.text);
        qm.UpdateLevelTimer(9.4f);
        Assert.Equal("00:09", qm.TimerText.text);
    }

    [Fact]
    public void CountsNeverGoBelowZero()
    {
        QuestManager qm = Level(0);
        // A name that is not a target leaves Success at 1. After consumed, further reached and
        // targetKilled calls keep it at 0, never negative.
        qm.reached("Lamppost");
        Assert.Equal(new[] { 1 }, qm.getTargetsAmount());
        qm.consumed("Success");
        qm.reached("Success");
        qm.targetKilled(new GameObject("Success"));
        Assert.Equal(new[] { 0 }, qm.getTargetsAmount());
        Assert.Equal("0", TextOf("Success"));
    }

    [Fact]
    public void HammerLevelNeedsTheExactPreviousLevel()
    {
        Playing(0);
        HammerTrigger hammer = Find<HammerTrigger>();
        // From level 2, 1500 points lift the hammer to 4 with one level-up image and one level-max
        // image, and the camera to distance 10. The same points at level 4 add nothing.
        hammer.HammerLevel = 2;
        hammer.ObjPointUp(1500);
        Assert.Equal(4, hammer.HammerLevel);
        Assert.Single(Host.Objects, o => o.name == "LevelUpImage(Clone)");
        Assert.Single(Host.Objects, o => o.name == "LevelMaxImage(Clone)");
        Assert.Equal(10f, hammer.MainCamera.GetComponent<VehicleCamera>().distance);
        hammer.ObjPointUp(1500);
        Assert.Equal(4, hammer.HammerLevel);
        Assert.Single(Host.Objects, o => o.name == "LevelMaxImage(Clone)");
    }

    [Fact]
    public void PropsTheHammerLevelDoesNotAllowStayWhole()
    {
        QuestManager qm = Playing(3);
        HammerTrigger hammer = Find<HammerTrigger>();
        // At the starting hammer level, fences, enemies and walls on quest 3 score 0 and all stay:
        // 30 DesObjLevel2 props and 6 enemies.
        Smash("Fence1");
        Smash("Enemy");
        Smash("Wall");
        Assert.Equal(0, hammer.ObjPoint);
        Assert.Equal(30, Host.Objects.Count(o => o.CompareTag("DesObjLevel2")));
        Assert.Equal(6, Host.Objects.Count(o => o.CompareTag("Enemy")));
        // Two grants of 300 make 600, and the turret's smash supplies the remaining 100 of 700.
        // The turret explodes, disappears and counts for the quest.
        hammer.ObjPointUp(300);
        hammer.ObjPointUp(300);
        Smash("MachinegunTurret");
        Assert.Equal(700, hammer.ObjPoint);
        Assert.Equal("1", qm.CountObjects.text);
        Assert.True(Shown("Explosion(Clone)"));
        Assert.False(Shown("MachinegunTurret"));
    }

    [Fact]
    public void FirstFailureShowsGameOverLaterOnesTheSkipWindow()
    {
        // The first timeout shows gameOver. The second timeout in the same run shows SkipWindow
        // instead, and SkipNo falls back to gameOver.
        QuestManager qm = Playing(0);
        qm.Timeleft = 0;
        Host.Run(3.1f);
        Assert.True(Shown("gameOver"));
        Assert.False(Shown("SkipWindow"));
        Time.timeScale = 1f;
        qm = Playing(0);
        qm.Timeleft = 0;
        Host.Run(3.1f);
        Assert.True(Shown("SkipWindow"));
        Assert.False(Shown("gameOver"));
        Program.Click("QuestManager", "SkipNo");
        Assert.True(Shown("gameOver"));
        Assert.False(Shown("SkipWindow"));
        // With levelno forced to 7, SkipLevel saves quest 1, sets car3 to 1 while car2 stays 0,
        // and zeroes skipvalue; two frames later the reloaded level is 1.
        qm.levelno = 7;
        Program.Click("QuestManager", "SkipLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("car2"), PlayerPrefs.GetInt("car3") });
        Assert.Equal(0, QuestManager.skipvalue);
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, Find<QuestManager>().levelno);
    }

    [Fact]
    public void QuestAfterTheLastGivesGameCompleted()
    {
        // Quest 10 gets the game-over panel with Game Completed and its opening animation. No
        // quest starts, and no info box appears after the intro wait.
        QuestManager qm = Level(10);
        Assert.Equal("Game Completed !", qm.gameOverPanel.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Assert.True(qm.gameOverPanel.GetComponent<Animation>().IsPlaying("GameOver_Open"));
        Assert.False(qm.questStarted());
        Host.Run(7.1f);
        Assert.False(Shown("infoBox"));
    }

    [Fact]
    public void KeyLFinishesTheQuestAndHomeSuccessUnlocksTheCar()
    {
        QuestManager qm = Playing(3);
        // L ends quest 3 at once; the success box and interstitial placement 9 follow within 6.1
        // seconds. HomeSuccess then sets car1 to 1, Quest to 4 and QuestLevel to 3, and returns to
        // the menu.
        Host.Press(KeyCode.L);
        Assert.False(qm.questStarted());
        Host.Run(6.1f);
        Assert.True(Shown("successBox"));
        Assert.True(Logged("Ads: interstitial for placement 9"));
        Program.Click("QuestManager", "HomeSuccess");
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal(4, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(3, PlayerPrefs.GetInt("QuestLevel"));
        Host.Frame();
        Assert.NotNull(Find<PlayVideo>());
    }

    [Fact]
    public void TutorialClearsItsFlagAndLoadsTheSavedQuest()
    {
        // With the tutorial flag set, loading clears it and still plays the saved quest 4.
        PlayerPrefs.SetInt("Tutorial", 1);
        QuestManager qm = Level(4);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        Assert.Equal(4, qm.levelno);
        Assert.True(qm.questStarted());
    }
}
