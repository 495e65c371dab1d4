/*
 * Tests drive the scene through the program's loading, the engine's fixed-step clock and sent
 * messages, then check screens, score text, targets and sounds. xUnit builds a new instance for
 * each test, so every test reloads the scene and starts at the start screen. Hits call a target's
 * OnMouseDown directly instead of clicking its position, so hidden targets can be hit as well.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the scene as the program builds and loads it.
public class GameTests
{
    readonly GameManager game;
    readonly SpawnManager spawner;

    public GameTests()
    {
        Program.Load();
        // Read after Load because Build assigns Program.game during loading.
        game = Program.game;
        spawner = game.spawnManager.GetComponent<SpawnManager>();
    }

    void Hit(params int[] targets)
    {
        // The indexes follow Build's order: 0 is +1, 1 is +2 and 2 is -5.
        foreach (int i in targets) spawner.objects[i].GetComponent<Bolibompa>().SendMessage("OnMouseDown");
    }

    /// <summary>
    /// Single throws unless exactly one sound has that name, so only Pang, Win and Death can be
    /// asked for.
    /// </summary>
    static bool Playing(string sound) => AudioManager.instance.sounds.Single(s => s.name == sound).source.isPlaying;

    [Fact]
    public void StartHidesTheStartScreenAndShowsATargetAtASpawnLocation()
    {
        game.StartGame();
        Program.Wait(.1f);
        Assert.False(game.startScreen.activeSelf);
        Assert.True(spawner.gameActive);
        Assert.Contains(Assert.Single(spawner.objects, o => o.activeSelf).transform.position, spawner.spawnLocations);
    }

    [Fact]
    public void HitScoresHidesEveryTargetAndPlaysPangOnlyDuringARound()
    {
        Hit(1);
        Assert.Equal("score: 0", game.scoreText.text);
        Assert.False(Playing("Pang"));
        game.StartGame();
        Program.Wait(.1f);
        Hit(1);
        Assert.Equal("score: 2", game.scoreText.text);
        Assert.DoesNotContain(spawner.objects, o => o.activeSelf);
        Assert.True(Playing("Pang"));
    }

    [Fact]
    public void ScoreOfZeroEndsTheGameAndStopsTheCountdown()
    {
        game.StartGame();
        // 0 + 1 + 2 + 2 gives 5, so the game is still on; the -5 hit then brings the score to
        // exactly 0.
        Hit(0, 1, 1);
        Assert.False(game.gameOverScreen.activeSelf);
        Hit(2);
        Assert.Equal("score: 0", game.scoreText.text);
        Assert.False(game.scoreText.enabled);
        Assert.True(game.gameOverScreen.activeSelf);
        Assert.False(spawner.gameActive);
        Assert.True(Playing("Death"));
        // A second of frames passes, yet currentTime stays at its start value, which shows the
        // countdown stopped.
        Program.Wait(1);
        Assert.Equal(30, game.currentTime);
    }

    [Fact]
    public void CountdownToZeroShowsTheWinScreen()
    {
        game.StartGame();
        Hit(1);
        // 1505 frames of 0.02 carry the clock past the 30-second start time.
        Program.Wait(30.1f);
        Assert.True(game.winScreen.activeSelf);
        Assert.Equal("Your Score: 2", game.winText.text);
        Assert.Equal("0.00s", game.timer.text);
        Assert.False(spawner.gameActive);
        Assert.True(Playing("Win"));
    }

    [Fact]
    public void RestartAfterGameOverGivesAFreshScene()
    {
        game.StartGame();
        Hit(2);
        game.Restart();
        // Re-read because the reload builds a new GameManager and Program.game now points to it.
        var fresh = Program.game;
        Assert.True(fresh.startScreen.activeSelf);
        Assert.False(fresh.spawnManager.GetComponent<SpawnManager>().gameActive);
        Assert.True(fresh.scoreText.enabled);
        Assert.Equal(30, fresh.currentTime);
        Object.FindObjectOfType<AudioManager>().Play("Pang");
        Assert.True(Playing("Pang"));
    }

    [Fact]
    public void SoundsPlayStopWarnAndASecondAudioManagerRemovesItself()
    {
        var output = new System.IO.StringWriter();
        // Captures the warning text; the output stays redirected after the test.
        System.Console.SetOut(output);
        AudioManager.instance.Play("Win");
        Assert.True(Playing("Win"));
        AudioManager.instance.StopPlaying("Win");
        Assert.False(Playing("Win"));
        AudioManager.instance.StopPlaying("Hum");
        Assert.Contains("Sound: Hum not found!", output.ToString());
        var second = new GameObject("second").AddComponent<AudioManager>();
        // Awake is sent by hand because only Engine.Load sends it. Destroying itself makes the
        // second compare equal to null while the first remains the instance.
        second.SendMessage("Awake");
        Assert.True(second == null);
        Assert.NotSame(second, AudioManager.instance);
    }
}
