/*
 * Checks the game scripts by driving the example host: each test opens a level with Example.Open,
 * which rebuilds the whole scene, then sends commands through Run or calls scripts directly, and
 * asserts on panels, time scale, saved values, sound, ad output and log lines. Example's fields,
 * Time, AudioListener.volume, AdmobAds_Custom.instance and the PlayerPrefs file are static and
 * outlive a load, so they carry over between tests.
 */
using System;
using System.IO;
using System.Linq;
using EVP;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Read through Example.Enemy on each use, because every load builds a new enemy and Build
    /// reassigns that field.
    /// </summary>
    static GameObject Enemy => Example.Enemy.gameObject;

    /// <summary>Runs the example's commands; returns what they wrote on standard output and to the log.</summary>
    static (string output, string log) Run(params string[] commands) =>
        Capture(() => Array.ForEach(commands, command => Example.Command(command)));

    /// <summary>
    /// Debug.Log writes to Console.Error, so the log part holds analytics hits and the output part
    /// holds ad lines.
    /// </summary>
    static (string output, string log) Capture(Action action)
    {
        TextWriter output = Console.Out, log = Console.Error;
        var outputWriter = new StringWriter();
        var logWriter = new StringWriter();
        Console.SetOut(outputWriter);
        Console.SetError(logWriter);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so a failing action still leaves the console as it was.
            Console.SetOut(output);
            Console.SetError(log);
        }
        return (outputWriter.ToString(), logWriter.ToString());
    }

    /// <summary>
    /// Only the level whose object is active counts; a correct open leaves exactly one name.
    /// </summary>
    static string[] ActiveLevels() => Example.Manager.Level.Where(l => l.activeInHierarchy).Select(l => l.name).ToArray();

    /// <summary>
    /// FindObjectsOfType sees only components on active objects, so inactive sources are not
    /// checked.
    /// </summary>
    static bool SoundOn() =>
        Example.Player.GetComponent<VehicleAudio>().enabled
        && UnityEngine.Object.FindObjectsOfType<AudioSource>().All(a => a.volume == 1);

    [Fact]
    public void OnlyTheChosenLevelIsActive()
    {
        Example.Open(7);

        Assert.Equal(new[] { "Level7" }, ActiveLevels());
    }

    [Fact]
    public void LevelOpensPausedBehindTheStartPanel()
    {
        // A fresh instance, so an interstitial loaded by an earlier test cannot make the output at
        // 556 non-empty.
        AdmobAds_Custom.instance = new AdmobAds_Custom();
        Example.Open(3);

        Level1Complete player = Example.Player;
        Assert.True(player.startPnl.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Enemy.GetComponent<Rigidbody>().isKinematic);
        Assert.False(player.finishCamera.activeInHierarchy);
        Assert.False(player.Fireworks.activeInHierarchy);
        Assert.False(player.LastLevel.activeInHierarchy);
        Assert.False(player.AdLoading.activeInHierarchy);
        Assert.True(SoundOn());
        Assert.NotEmpty(Capture(AdmobAds_Custom.instance.ShowInterstitial).output);
    }

    [Fact]
    public void SkipReleasesTheGameOnlyWhileThePlayerIsActive()
    {
        Example.Open(3);
        // Skip is called directly while the player object is inactive; the start panel and pause
        // must stay.
        Example.Player.gameObject.SetActive(false);
        Example.Player.Skip();
        Assert.True(Example.Player.startPnl.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);

        Example.Player.gameObject.SetActive(true);
        // Set to 0 first so the assertion at 575 shows that skip sets it back to 1.
        AudioListener.volume = 0;
        Run("skip");

        Assert.False(Example.Player.startPnl.activeInHierarchy);
        Assert.False(Enemy.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    /// <summary>
    /// Levels 1 to 20, the same count that Build creates.
    /// </summary>
    public static TheoryData<int> Levels => new TheoryData<int>(Enumerable.Range(1, 20));

    [Theory]
    [MemberData(nameof(Levels))]
    public void FinishCompletesTheLevelOnce(int n)
    {
        // PlayerPrefs lasts across runs, so this reset makes the check at 593 depend on this run
        // alone.
        PlayerPrefs.SetInt("SavedLevel" + n, 0);
        Example.Open(n);
        Level1Complete player = Example.Player;
        Run("skip", "finish");
        Assert.True(player.finishCamera.activeInHierarchy);
        Assert.True(player.Fireworks.activeInHierarchy);
        Assert.Equal(0.3f, Time.timeScale);

        (string output, string log) = Run("wait 9");
        // wait 9 runs 90 frames of 0.1 real seconds, and Command adds one more frame.
        Assert.Equal(n, PlayerPrefs.GetInt("SavedLevel" + n));
        Assert.Contains("Analytics screen hit: Level " + n + " Complete" + Environment.NewLine, log);
        Assert.True(Enemy.GetComponent<Rigidbody>().isKinematic);
        Assert.True(player.GetComponent<Rigidbody>().isKinematic);
        Assert.True(player.LevelCompleted.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.All(UnityEngine.Object.FindObjectsOfType<AudioSource>(),
            a => Assert.Equal(a.gameObject.name == "MainSound" ? 1 : 0, a.volume));
        Assert.False(player.GetComponent<VehicleAudio>().enabled);
        Assert.True(player.AdLoading.activeInHierarchy);
        // No ad line yet: the interstitial shows only after the further wait below.
        Assert.Empty(output);

        (output, _) = Run("wait 4");
        Assert.Equal("Interstitial ad shown" + Environment.NewLine, output);
        Assert.False(player.AdLoading.activeInHierarchy);

        (output, log) = Run("finish", "crash", "wait 10");
        // Once the level is complete, finishing again or crashing changes nothing: no game-over
        // panel, no output and no analytics hit.
        Assert.False(Example.GameEnd.GameOverPanel.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(output);
        Assert.DoesNotContain("Analytics", log);
    }

    [Fact]
    public void EnemyContactBreaksTheRope()
    {
        Example.Open(5);
        Run("skip", "crash");

        Assert.True(Example.GameEnd.GameOverPanel.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData(19, 20)]
    [InlineData(20, 1)]
    public void NextLevelLoadsTheFollowingLevel(int level, int next)
    {
        Example.Open(level);
        // wait 13 covers the 9 and 4 seconds that completion and the ad take in
        // FinishCompletesTheLevelOnce.
        Run("skip", "finish", "wait 13", "next");

        Assert.Equal(next, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(new[] { "Level" + next }, ActiveLevels());
        Assert.True(SoundOn());
    }

    [Fact]
    public void RestartLoadsTheSameLevelAgain()
    {
        Example.Open(4);
        Run("skip", "crash");
        // Called outside Run so the time scale is checked before any frame runs; wait 2 then lets
        // frames run, and with them any load that was asked for.
        Example.Manager.RestartLevel();
        Assert.Equal(1, Time.timeScale);
        Run("wait 2");

        Assert.Equal(new[] { "Level4" }, ActiveLevels());
        Assert.False(Example.GameEnd.GameOverPanel.activeInHierarchy);
        Assert.True(Example.Player.startPnl.activeInHierarchy);
        Assert.False(Example.Manager.Loading.activeInHierarchy);
        Assert.True(SoundOn());
    }
}
