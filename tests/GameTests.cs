/*
 * These tests start the program, enter the runner through the lobby's play button and drive it
 * with host command lines. Until waits, frame by frame, for a condition on positions, panels or
 * scores. The assertions read saved PlayerPrefs values, shown objects and fields of the scene's
 * scripts. An option group parked at x 20.54 is waiting, and one with a smaller x is scrolling.
 * The map decides which groups are used: map 1 gives Pink and map 2 gives Cyan.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// The order matches the saved char value: 6 gives the sixth name, charMatt.
    /// </summary>
    static readonly string[] characters = { "char1", "char2", "char3", "char4", "charRicky", "charMatt", "charHypno", "charMysto" };

    /// <summary>Starts the program and presses the lobby's play button.</summary>
    static void StartGame(params (string key, int value)[] prefs)
    {
        Launch(prefs);
        // The click's own frame builds the Game scene and runs its Awake and Start. The extra
        // frame then runs one more Update.
        Type("click sceneSwitcher.switchToGame", "frames 1");
    }

    static generator Generator => Find("mainCam").GetComponent<generator>();
    static string Collected => Find("mainCam").GetComponent<loadMapChar>().collected;
    static GameObject[] Options(string design = "Cyan") => new[] { Find("options" + design + "1"), Find("options" + design + "2") };
    /// <summary>
    /// Single throws unless exactly one option of the design has left x 20.54, so this is used only
    /// while a single option scrolls.
    /// </summary>
    static GameObject Moving(string design = "Cyan") => Options(design).Single(o => o.transform.position.x < 20.54f);

    /// <summary>Holds space when the next block is close enough to clear it, and waits until it has passed.</summary>
    static void JumpTheNextBlock()
    {
        // The first wait lasts until a block's x is in (-2.5, -1.6]. Space is then held for one
        // frame. The second wait lasts until no block remains in (-7, -1.6], which means the block
        // has passed the characters at x -5.
        Until(() => Options().Any(o => o.transform.position.x is <= -1.6f and > -2.5f));
        Type("hold space 1");
        Until(() => !Options().Any(o => o.transform.position.x is <= -1.6f and > -7f));
    }

    [Fact]
    public void LoadingShowsTheSavedMapAndCharacterElseMap2AndChar1()
    {
        StartGame();
        Assert.Equal(new[] { "char1", "map2" }, ShownOf(characters.Concat(new[] { "map1", "map2" }).ToArray()));
        Type("frames 5");
        Assert.StartsWith("optionsCyan", Moving().name);
        // Saved map 1 and char 6 give map1 with charMatt, and the Pink options scroll.
        StartGame(("map", 1), ("char", 6));
        Assert.Equal(new[] { "charMatt", "map1" }, ShownOf(characters.Concat(new[] { "map1", "map2" }).ToArray()));
        Type("frames 5");
        Assert.StartsWith("optionsPink", Moving("Pink").name);
    }

    [Fact]
    public void OptionsScrollComeInAtX2AndGoRoundScoringOne()
    {
        StartGame();
        var first = Moving();
        float x = first.transform.position.x;
        Type("frames 1");
        Assert.True(first.transform.position.x < x);
        // Once the first option reaches x 2, one more frame sets the second one moving too.
        Until(() => first.transform.position.x <= 2);
        Type("frames 1");
        Assert.True(Options().All(o => o.transform.position.x < 20.54f));
        JumpTheNextBlock();
        Until(() => Generator.score == 1);
        // When the score reaches 1, the first option is back at its parked x.
        Assert.Equal(20.54f, first.transform.position.x);
    }

    [Fact]
    public void SpaceOrTouchJumpsOnlyFromTheGround()
    {
        StartGame();
        var body = Find("char1").GetComponent<Rigidbody2D>();
        float ground = At("char1").y;
        Type("hold space 1");
        Assert.True(At("char1").y > ground);
        // A tap after ten airborne frames must not relaunch, so the vertical velocity stays
        // between 0 and 5. Only after landing exactly at ground height does a tap jump.
        Type("frames 10", "tap");
        Assert.InRange(body.velocity.y, 0f, 5f);
        Until(() => At("char1").y == ground);
        Type("tap");
        Assert.True(At("char1").y > ground);
    }

    [Fact]
    public void GameOverShowsTheScoreAndKeepsTheStats()
    {
        StartGame(("played", 3), ("TotalScore", 10), ("ScoreInv", 5));
        JumpTheNextBlock();
        Until(() => Shown("endPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("1", Text("score").text);
        // Each stat grows by the run's score of 1: played 3 becomes 4, TotalScore 10 becomes 11
        // and ScoreInv 5 becomes 6. highScore becomes 1.
        Assert.Equal(new[] { 4, 11, 6, 1 }, new[] { "played", "TotalScore", "ScoreInv", "highScore" }.Select(PlayerPrefs.GetInt));
        Type("click sceneSwitcher.switchToLobby", "click LobbyPanelSwitcher.switchToStats");
        Assert.Equal(new[] { "4", "1", "11" }, new[] { "played", "score", "totalScore" }.Select(t => Text(t).text));
    }

    [Fact]
    public void NoInputEndsAtTheFirstBlockAndKeepsAHigherHighScore()
    {
        StartGame(("highScore", 5));
        Until(() => Shown("endPanel"));
        Assert.True(Generator.firstObstPassed);
        Assert.Equal("0", Text("score").text);
        // A score of 0 leaves the saved highScore of 5 in place, and played counts this run.
        Assert.Equal((1, 5), (PlayerPrefs.GetInt("played"), PlayerPrefs.GetInt("highScore")));
    }

    [Fact]
    public void PauseStopsTheRunAndTheButtonsResumeReplayAndLeave()
    {
        StartGame();
        Type("frames 10");
        var moving = Moving();
        float x = moving.transform.position.x;
        Type("click GamePanelSwitcher.switchToPause", "frames 20");
        // While paused, timeScale is 0, so the stub skips FixedUpdate and the physics step, and
        // twenty frames leave the option in place.
        Assert.Equal((0f, x), (Time.timeScale, moving.transform.position.x));
        Assert.Equal(new[] { "pausePanel" }, ShownOf("pausePanel", "gamePanel", "endPanel"));
        Type("click GamePanelSwitcher.switchToGame");
        // The click's own frame runs at full speed again, so the option moves.
        Assert.True(moving.transform.position.x < x);
        Assert.Equal(new[] { "gamePanel" }, ShownOf("pausePanel", "gamePanel", "endPanel"));
        Type("point pauseButton");
        Assert.True(Find("pauseButton").GetComponent<onPauseButton>().pausing);
        Type("click GamePanelSwitcher.reOpen", "frames 1");
        // reOpen reloads the scene, so the objects are new and the old reference is no longer
        // among the options.
        Assert.DoesNotContain(moving, Options());
        Assert.True(Shown("gamePanel"));
        Type("click sceneSwitcher.switchToLobby", "frames 1");
        Assert.True(Shown("lobbyPanel"));
    }

    [Fact]
    public void MattCoinShownByTheGeneratorsChanceUnlocksMatt()
    {
        StartGame(("played", 20));
        Generator.score = 49; // Random.Range(1, 1) is 1: the chance is certain when the option goes round
        JumpTheNextBlock();
        Until(() => Generator.score == 50);
        // Only at score 50 is the Cyan Matt coin's renderer on. Jumping from x -5 then reaches the
        // coin at y -1.
        Assert.True(Find("MattCoinCyan").GetComponent<SpriteRenderer>().enabled);
        Type("hold space 1", "frames 10");
        Assert.Equal(1, PlayerPrefs.GetInt("matt"));
        Assert.Contains("+ Matt Freigeschaltet \n", Collected);
        Assert.False(Find("MattCoinCyan").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void ShownMystoAndHypnoCoinsCountWhenTouched()
    {
        StartGame(("played", 10), ("mysto", 3), ("hypno", 7));
        var option = Moving();
        Until(() => option.transform.position.x < 14);
        // Once the option is below x 14, both of its coins are switched with
        // setCollactability(true, false). Jumping its block then passes through them, so mysto
        // goes from 3 to 4 and hypno from 7 to 8.
        Find(option.name.Replace("options", "mysto")).GetComponent<MystoCoin>().setCollactability(true, false);
        Find(option.name.Replace("options", "hypno")).GetComponent<HypnoCoin>().setCollactability(true, false);
        JumpTheNextBlock();
        Assert.Equal((4, 8), (PlayerPrefs.GetInt("mysto"), PlayerPrefs.GetInt("hypno")));
        Assert.Contains("+ Mysto Coin", Collected);
        Assert.Contains("+ Hypno Coin", Collected);
    }

    [Fact]
    public void RickyCoinUnlocksRickyAndTheEndPanelListsIt()
    {
        StartGame(("played", 150));
        Assert.True(Shown("RickyCoin"));
        Type("hold space 1", "frames 10");
        Assert.Equal(1, PlayerPrefs.GetInt("ricky"));
        Assert.False(Shown("RickyCoin"));
        Until(() => Shown("endPanel"));
        // The collection text must equal exactly the single Ricky line.
        Assert.Equal("+ Ricky Freigeschaltet \n", Text("collection").text);
    }

    [Fact]
    public void CoinsWaitForEnoughGamesPlayed()
    {
        // Each threshold is tested together with the value just below it: 5 for Mysto, 10 for
        // Hypno, 20 for Matt and 150 for Ricky. For example, with played 9 the Mysto coin is
        // spawnable and the Hypno coin is not.
        foreach (int played in new[] { 4, 5, 9, 10, 19, 20, 149, 150 })
        {
            StartGame(("played", played));
            Type("frames 5");
            Assert.Equal(played >= 5, Find("mystoCyan1").GetComponent<MystoCoin>().spawnable);
            Assert.Equal(played >= 10, Find("hypnoCyan1").GetComponent<HypnoCoin>().spawnable);
            Assert.Equal(played >= 20, Find("MattCoinCyan").GetComponent<MattCoin>().spawnable);
            Assert.Equal(played >= 150, Shown("RickyCoin"));
        }
    }
}
