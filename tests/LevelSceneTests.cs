using System;
using System.IO;
using System.Text.RegularExpressions;
using MadLevelManager;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the level scene as the example builds and plays it.</summary>
public class LevelSceneTests : IDisposable
{
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// Collects what Debug.Log and Console.WriteLine print during one test; xUnit makes a new
    /// instance per test, so each test searches only its own output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public LevelSceneTests()
    {
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static GameManager Load(string level)
    {
        // Both fields get the name, as Program.Main does; "L2" puts the active level at index 1.
        MadLevel.arguments = MadLevel.currentLevelName = level;
        // Load clears the scene before building it, then plays one frame, so Start has run when
        // the GameManager comes back.
        Program.Load();
        return Program.GM;
    }

    static void Play(params string[] steps)
    {
        // Play is false once a scene other than the level scene is requested; the step is the
        // failure message, so it names the step that left.
        foreach (string step in steps)
            Assert.True(Program.Play(step), step);
    }

    /// <summary>Loads the level and plays it up to steering: the start panel at 1 s, startok, 3.5 s of countdown.</summary>
    static GameManager Ride(string level)
    {
        GameManager gm = Load(level);
        // Each wait is rounded to whole 0.02 s frames: 1.2 s is 60 frames, past the 1 s start
        // panel.
        Play("wait:1.2", "startok", "wait:3.6");
        return gm;
    }

    [Theory]
    [InlineData("L2", 1, "02:00")]
    [InlineData("L9", 8, "05:00")]
    public void LevelStartsAtItsPositionAndWaitsOnTheStartPanel(string level, int count, string limit)
    {
        GameManager gm = Load(level);
        // The time limit depends on the level: two minutes for L2, five for L9.
        Assert.Equal(limit, gm.Time_text.text);
        for (int i = 0; i < gm.levels.Length; i++)
            Assert.Equal(i == count, gm.levels[i].activeSelf);
        GameObject rider = gm.Player[gameplay.count];
        Assert.True(rider.activeSelf);
        Assert.Equal(gm.PlayerPositions[count].transform.position, rider.transform.position);
        // 0.9 s falls short of the 1 s start panel and the next 0.2 s passes it; the panel waits
        // with scaled time stopped.
        Play("wait:0.9");
        Assert.False(gm.start.activeSelf);
        Play("wait:0.2");
        Assert.True(gm.start.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StartokCountsDownThenHandsOverTheSteering()
    {
        GameManager gm = Load("L1");
        Play("wait:1.2", "startok", "wait:0.5");
        Assert.False(gm.start.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Each pair is the countdown text expected now and the wait to the next one; with the 0.5
        // s before, the texts span 3.75 s.
        foreach (var (text, wait) in new[] { ("3", "wait:1"), ("2", "wait:1"), ("1", "wait:0.75"), ("GO", "wait:0.5") })
        {
            Assert.True(gm.startText.enabled);
            Assert.Equal(text, gm.startText.text);
            Assert.False(gm.mobileButtons.activeSelf);
            Play(wait);
        }
        Assert.False(gm.startText.enabled);
        Assert.True(gm.mobileButtons.activeSelf);
        Assert.True(gm.Player[gameplay.count].GetComponent<Motorcycle_Controller>().forMobile);
    }

    [Fact]
    public void TimerCountsDownAndFailsTheLevelASecondAfterZero()
    {
        GameManager gm = Ride("L1");
        Assert.Equal("01:55", gm.Time_text.text);
        // Steps of 0.1 s, five frames each, until the timer reaches zero.
        while (gm.time > 0)
            Play("wait:0.1");
        Assert.Equal("00:00", gm.Time_text.text);
        // 0.8 s and then 0.3 s more bracket the one second the fail panel waits after zero.
        Play("wait:0.8");
        Assert.False(gm.fail.activeSelf);
        Play("wait:0.3");
        Assert.True(gm.fail.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(gm.rate.activeSelf);
    }

    [Theory]
    [InlineData("Destroy", "Player", "Ground")]
    [InlineData("Hurdles", "Ground", "Player")]
    public void CrashExplodesTheRiderAndFailsTheLevelASecondLater(string script, string crash, string harmless)
    {
        GameManager gm = Ride("L4");
        // The harmless tag is the other one of Player and Ground, so nothing explodes and nothing
        // fails after 1.2 s.
        Play("trigger:" + script + ":" + harmless, "wait:1.2");
        Assert.False(gm.Explosion.activeSelf);
        Assert.False(gm.fail.activeSelf);
        // A trigger step makes a new collider with that tag and sends OnTriggerEnter to the first
        // active object carrying the script.
        Play("trigger:" + script + ":" + crash);
        Assert.True(gm.Explosion.activeSelf);
        Assert.Equal(gm.body[gameplay.count].transform.position, gm.Explosion.transform.position);
        Assert.Contains("sound explosion from rider", output.ToString());
        Assert.Contains("sound ooh from rider", output.ToString());
        // The rider enters again during the flicker and after it: the crash happens once.
        Play("trigger:" + script + ":" + crash, "wait:0.9");
        Assert.False(gm.fail.activeSelf);
        Play("trigger:" + script + ":" + crash, "wait:0.2");
        Assert.True(gm.fail.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // One explosion sound in the whole output shows the repeated triggers did not crash the
        // rider again.
        Assert.Single(Regex.Matches(output.ToString(), "sound explosion from rider"));
    }

    [Fact]
    public void PauseFreezesTimeWithAnAdAndResumeGoesOn()
    {
        GameManager gm = Ride("L5");
        Play("Pause");
        Assert.True(gm.pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Heyzap: show interstitial", output.ToString());
        Play("Resume");
        Assert.False(gm.pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The Heyzap ad is used up, so the second pause falls back on AdMob.
        Play("Pause");
        Assert.Contains("AdMob: show interstitial", output.ToString());
    }

    [Theory]
    [InlineData("Rateus")]
    [InlineData("norate")]
    public void L3AsksForARatingAfterSixSecondsOfPlay(string button)
    {
        GameManager gm = Ride("L3");
        Play("wait:1.2");
        Assert.False(gm.rate.activeSelf);
        Play("wait:0.4");
        Assert.True(gm.rate.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play(button);
        Assert.False(gm.rate.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Only Rateus opens the store page for the package name.
        Assert.Equal(button == "Rateus", output.ToString().Contains("open market://details?id=" + Adpack.PACKAGE_NAME));
    }

    [Fact]
    public void RestartShowsAnAdAndPlaysTheSceneAfresh()
    {
        GameManager failed = Ride("L2");
        // Restart asks for the level scene again, so Program.Play builds it afresh and Program.GM
        // is a new GameManager.
        Play("trigger:Destroy:Player", "wait:1.2", "Restart");
        GameManager gm = Program.GM;
        Assert.NotSame(failed, gm);
        Assert.Contains("AppLovin: show interstitial", output.ToString());
        Assert.False(gm.fail.activeSelf);
        Assert.False(gm.Explosion.activeSelf);
        // Time.timeScale survives a load, so 1 here shows it was set back after the fail panel's
        // 0.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("02:00", gm.Time_text.text);
        Play("wait:1.2");
        Assert.True(gm.start.activeSelf);
    }

    [Fact]
    public void FinishShowsTheSuccessPanelAndStoresTheLevelAsCompleted()
    {
        GameManager gm = Ride("L1");
        // A Ground collider at the finish completes nothing, even after 3 s.
        Play("trigger:Finish:Ground", "wait:3");
        Assert.False(gm.success.activeSelf);
        Play("trigger:Finish:Player", "wait:0.1");
        Assert.False(gm.mobileButtons.activeSelf);
        Assert.False(gm.Player[gameplay.count].GetComponent<Motorcycle_Controller>().forMobile);
        Assert.Contains("sound success from GameManager", output.ToString());
        Play("wait:2.3");
        Assert.False(gm.success.activeSelf);
        Assert.Contains("Unity Ads: show ad", output.ToString());
        Play("wait:0.2");
        Assert.True(gm.success.activeSelf);
        // The key is the one MadLevelProfile.SetCompleted writes for L1.
        Assert.Equal(1, PlayerPrefs.GetInt("level_L1_completed"));
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("MainMenu", "MainMenu")]
    [InlineData("Next", "Madlevel")]
    [InlineData("Exit", "Madlevel")]
    public void ButtonsLeaveForTheirScenes(string button, string scene)
    {
        Load("L6");
        // Another scene is requested, so Play does not rebuild the scene and returns false.
        Assert.False(Program.Play(button));
        Assert.Equal(scene, Application.requestedLevel);
    }

    [Fact]
    public void UpdateScoreAddsToTheTotalAndShowScoreShowsIt()
    {
        GameManager gm = Load("L7");
        Play("ShowScore");
        Assert.Equal("0", gm.ScoreText.text);
        // Each number after the colon is parsed as an int and passed to UpdateScore by reflection.
        Play("UpdateScore:50", "UpdateScore:25");
        Assert.Equal("75", gm.ScoreText.text);
        Assert.Equal(75, gm.ScorePoints);
    }
}
