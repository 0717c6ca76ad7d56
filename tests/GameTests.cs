/*
 * Drives the game through the same Build and Run calls as the command-line host and checks what
 * the screen would show: taps, touch steering, scoring, hits, the saved best score, ads on
 * restart, separators, sayan, background colours and the mute button. The constructor gives each
 * test a fresh scene, a deleted prefs file and sound unmuted. Tests reach score thresholds by
 * setting UI_Manager.points directly instead of playing them out.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The game's statics are shared, so all tests stay in this one class and run one after another.
public class GameTests
{
    /// <summary>
    /// Runs before every test. The frame at the end runs each behaviour's Start, so every test
    /// begins from a settled scene.
    /// </summary>
    public GameTests()
    {
        File.Delete("PlayerPrefs.txt");
        Audio.muted = false;
        Program.Build();
        Program.Run("frames 1");
    }

    private static GameObject Player()
    {
        return GameObject.Find("Player");
    }

    private static int Count(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    // The finger held off the left edge, where nothing falls.
    private static void Dodge(int frames)
    {
        // Screen y 960 is half of 1920, which ScreenToWorldPoint maps to world y 0. Screen x -2000
        // maps to (2*-2000/1080 - 1) * 5 * 0.5625, about 13.2 units left of centre.
        Program.Run("frames " + frames + " -2000 960");
    }

    // Drops a falling object onto the player; the next frame clears the scene.
    private static void Hit()
    {
        Program.Run("frames 1");
        // The object is taken after a frame, so the run's first falling object exists. Placing it
        // on the player makes their boxes overlap in the following frames' trigger check.
        GameObject.FindGameObjectsWithTag("Zeta")[0].transform.position = Player().transform.position;
        Program.Run("frames 2");
    }

    [Fact]
    public void TapStartsTheFirstRunOnly()
    {
        Assert.True(Program.ui.tapHint.activeSelf);
        Program.Run("tap");
        Program.Run("frames 1");
        Assert.False(Program.ui.tapHint.activeSelf);
        Assert.Equal(new Vector3(0f, -1f, 0f), Player().transform.position);
        Assert.Equal(1, Count("Zeta"));
        // A second tap while a run is alive adds no player and no falling object.
        Program.Run("tap");
        Assert.Equal(1, Count("Player"));
        Assert.Equal(1, Count("Zeta"));
    }

    [Fact]
    public void PlayerFollowsTheFingerUpToTheRightEdge()
    {
        Program.Run("tap");
        Program.Run("frames 1");
        // Screen (540, 1344) maps to world (0, 2): x is mid-screen, and y gives (2*1344/1920 - 1)
        // * 5 = 2.
        Program.Run("frames 1 540 1344");
        Assert.Equal(-0.5f, Player().transform.position.y, 3);
        Program.Run("frames 30 5000 960");
        // Screen x 5000 lies past the right edge. The edge itself is world x = aspect *
        // orthographicSize = 1080/1920 * 5 = 2.8125.
        Assert.Equal(Camera.main.aspect * 5f, Player().transform.position.x, 3);
    }

    [Fact]
    public void DodgedObjectScoresAndGoes()
    {
        Program.Run("tap");
        var first = GameObject.FindGameObjectsWithTag("Zeta")[0];
        Dodge(100);
        Assert.Equal("Score:1", Program.ui.point_text.text);
        Assert.DoesNotContain(first, GameObject.FindGameObjectsWithTag("Zeta"));
    }

    [Fact]
    public void HitEndsTheRunAndShowsTheScores()
    {
        Program.Run("tap");
        UI_Manager.points = 7;
        Hit();
        Assert.Null(Player());
        Assert.True(Program.ui.menu.activeSelf);
        Assert.Equal("7", Program.ui.nTextPoints.text);
        Assert.Equal("Best Score:7", Program.ui.bestScore.text);
        Assert.Equal("Score:0", Program.ui.point_text.text);
        Assert.Equal(7, PlayerPrefs.GetInt("BestScore", 0));
        Program.Run("frames 200");
        Assert.Equal(0, Count("Zeta"));
    }

    [Fact]
    public void BestScoreIsKeptUnlessBeaten()
    {
        // The score is saved before rebuilding, so the new scene starts with a best score of 9.
        PlayerPrefs.SetInt("BestScore", 9);
        Program.Build();
        Program.Run("tap");
        UI_Manager.points = 3;
        Hit();
        Assert.Equal("3", Program.ui.nTextPoints.text);
        Assert.Equal("Best Score:9", Program.ui.bestScore.text);
        Assert.Equal(9, PlayerPrefs.GetInt("BestScore", 0));
    }

    [Fact]
    public void EverySecondRestartGoesThroughTheAd()
    {
        Program.Run("tap");
        // An ad that is shown is used up, so ready turns false only on the second press.
        foreach (var (adReady, readyAfter) in new[] { (true, true), (true, false), (true, true), (false, false) })
        {
            Hit();
            Advertisement.ready = adReady;
            Program.Run("restart");
            Assert.Equal(readyAfter, Advertisement.ready);
            Assert.False(Program.ui.menu.activeSelf);
            Assert.NotNull(Player());
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void SeparatorsComeEveryFifteenPointsAndGoWhenTheRunEnds()
    {
        Program.Run("tap");
        Dodge(60);
        // Points are set just below 15, so the next dodged object brings them to 15.
        UI_Manager.points = 14;
        Dodge(40);
        Assert.Equal(1, Count("separator"));
        Assert.Equal(1.5f, Program.spawnManager.costanteSpawn);
        var first = GameObject.FindGameObjectsWithTag("separator")[0];
        UI_Manager.points = 29;
        Dodge(100);
        Assert.Equal(1, Count("separator"));
        Assert.DoesNotContain(first, GameObject.FindGameObjectsWithTag("separator"));
        // The run's second separator lowers costanteSpawn from 1.5 to 1.45.
        Assert.Equal(1.45f, Program.spawnManager.costanteSpawn, 3);
        // Putting the player on the separator makes their boxes overlap, which ends the run as a
        // hit does.
        Player().transform.position = GameObject.FindGameObjectsWithTag("separator")[0].transform.position;
        Program.Run("frames 2");
        Assert.True(Program.ui.menu.activeSelf);
        Assert.Equal(0, Count("separator"));
        // The next run's 15 is a first separator again, with no speed-up.
        Program.Run("restart");
        Dodge(60);
        UI_Manager.points = 14;
        Dodge(40);
        Assert.Equal(1, Count("separator"));
        Assert.Equal(1.5f, Program.spawnManager.costanteSpawn);
    }

    [Fact]
    public void SayanWakesAtFiftyUntilTheRunEnds()
    {
        Program.Run("tap");
        Program.Run("frames 1");
        UI_Manager.points = 50;
        Program.Run("frames 1");
        Assert.True(Program.sayan.activeSelf);
        Hit();
        Assert.False(Program.sayan.activeSelf);
    }

    [Fact]
    public void BackgroundCyclesOnlyWhileARunIsAlive()
    {
        // After 70 frames (about 1.17 s) the first colour is set. The next 60 frames (about 2.17 s
        // in all) bring the second.
        Program.Run("frames 70");
        Assert.Equal(Program.background.colori[0], Program.background.m_SpriteRenderer.color);
        Program.Run("frames 60");
        Assert.Equal(Program.background.colori[1], Program.background.m_SpriteRenderer.color);
        Program.Run("tap");
        Hit();
        var color = Program.background.m_SpriteRenderer.color;
        // Two seconds with no live run leave the colour unchanged.
        Program.Run("frames 120");
        Assert.Equal(color, Program.background.m_SpriteRenderer.color);
    }

    [Fact]
    public void MuteButtonSwapsSoundAndIconBothWays()
    {
        Program.Run("mute");
        Assert.True(Program.audio.audioSource.mute);
        Assert.True(Program.icons.soundOff.activeSelf);
        Assert.False(Program.icons.soundOn.activeSelf);
        Program.Run("mute");
        Assert.False(Program.audio.audioSource.mute);
        Assert.True(Program.icons.soundOn.activeSelf);
        Assert.False(Program.icons.soundOff.activeSelf);
        Program.Run("mute");
        // Audio.muted is static and Build does not reset it, so the third mute carries into the
        // new scene.
        Program.Build();
        Program.Run("frames 1");
        Assert.True(Program.audio.audioSource.mute);
    }

    [Fact]
    public void SplashPageFillsTheCanvas()
    {
        // The comparison runs after the constructor's frame, when the splash page's Start has
        // already run.
        Assert.Equal(Program.canvasRect.sizeDelta, Program.splash.sizeDelta);
    }
}
