/*
 * Checks the game end to end by driving the scenes that Game builds with the same command words
 * Game.Do reads. It then asserts on objects, on static counters of the game scripts, on printed
 * output and on saved prefs. JobTests covers one player-facing job per test, and RuleTests covers
 * the branches those jobs rest on. Random outcomes are checked by reseeding 200 times and
 * comparing the set of values seen with the whole expected range. Many expected numbers follow
 * from the 0.02 frame step and the paddle, ball and brick layout that Game sets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, through the scenes that example/ builds.</summary>
public class JobTests
{
    /// <summary>
    /// The eleven Resources keys that Prefabs registers as pickups; a dropped pickup is tagged with
    /// its key, so its tag must be one of these.
    /// </summary>
    static readonly string[] pickups = { "Widder", "Star", "ExtraBall", "Pepper", "Narrow", "Fog", "ExtraLife", "Sun", "0 hitExtraLine", "1 hitExtraLine", "2 hitExtraLine" };

    /// <summary>Every value a random draw gives over 200 seeds, to be held against its whole range.</summary>
    static SortedSet<int> Draws(System.Func<int> draw)
    {
        var values = new SortedSet<int>();
        // Reseeding before each draw makes the set repeatable; callers compare it with
        // Enumerable.Range, so every value in the range must turn up within 200 seeds and none
        // outside it.
        for (int seed = 0; seed < 200; seed++)
        {
            Play.Do("seed " + seed);
            values.Add(draw());
        }
        return values;
    }

    /// <summary>Every build index a button loads over 200 seeds, going back to the scene it is in after each.</summary>
    static SortedSet<int> LevelsLoadedBy(string press, string back) => Draws(() =>
    {
        Play.Do(press);
        int level = Application.loadedLevel;
        Play.Do("press LevelManager LoadLevel " + back);
        return level;
    });

    [Fact]
    public void BallRidesThePaddleUntilAClickLaunchesItStraightUp()
    {
        // Mouse 400 of the 1600-wide screen puts the paddle at x 4; the unlaunched ball keeps its
        // starting 0.5 offset from the paddle (8.5 against 8), which gives 4.5.
        Play.Level("mouse 400", "frames 1");
        Assert.Equal(new Vector3(4.5f, 0.77f, 0f), Play.Find("Ball").transform.position);

        Play.Do("click");
        Assert.True(Ball.hasStarted);
        Assert.Equal(new Vector2(0f, 5f), Play.Find("Ball").GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void PaddleFollowsThePointerWithinTheWalls()
    {
        Play.Level("mouse 1200");
        Transform paddle = Play.Find("Paddle").transform;
        Assert.Equal(12f, paddle.position.x);
        Play.Do("mouse 1600");
        // Mouse 1600 would map to 16, but a paddle 0.16 wide stops at 13.9 on the right and at 2.2
        // on the left.
        Assert.Equal(13.9f, paddle.position.x);
        Play.Do("mouse 0");
        Assert.Equal(2.2f, paddle.position.x);
    }

    [Fact]
    public void WallsTurnTheLaunchedBallAndThePaddlePlaysItsSound()
    {
        Play.Level("click", "touch Ball WallTopLeft");
        Rigidbody2D body = Play.Find("Ball").GetComponent<Rigidbody2D>();
        Assert.Equal(new Vector3(0.2f, 4.91f, 0f), (Vector3)body.velocity);
        Play.Do("touch Ball WallRight");
        Assert.Equal(new Vector3(0f, 4.82f, 0f), (Vector3)body.velocity);
        Play.Do("touch Ball Paddle");
        Assert.Equal("sound collide\n", Play.output.ToString());
    }

    [Fact]
    public void ABrickShowsItsHitSpritesThenBreaksIntoSmokeOfItsColour()
    {
        // Brick3 was made with hits 2, so it takes three contacts: crack1, then crack2, then
        // destruction with smoke in brickColors[2]; the Stone touch shows that an Unbreakable
        // brick stays.
        Play.Level("touch Ball Brick3");
        GameObject brick = Play.Find("Brick3");
        Assert.Equal("crack1", brick.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(11, ShowText.score);
        Play.Do("touch Ball Brick3");
        Assert.Equal("crack2", brick.GetComponent<SpriteRenderer>().sprite.name);
        Play.Do("touch Ball Brick3", "touch Ball Stone");
        Assert.False(brick);
        Assert.Equal(56, ShowText.score);
        Assert.Equal(new Color(0f, 0f, 1f, 1f), Play.Find("Smoke(Clone)").GetComponent<ParticleSystem>().startColor);
        Assert.Equal("sound hit\nsound hit\nsound end\n", Play.output.ToString());
        Assert.True(Play.Shown("Stone"));
    }

    [Fact]
    public void BrokenBricksDropPickupsTwoTimesInSevenAndTheyFall()
    {
        int drops = 0;
        // At two drops in seven, 70 seeds give about 20 drops; the range 12 to 28 leaves room for
        // the spread of the draw.
        for (int seed = 0; seed < 70; seed++)
        {
            Play.Level("seed " + seed, "touch Ball Brick1");
            GameObject pickup = Host.objects.Find(o => o.GetComponent<PowerUpDrop>());
            if (pickup == null)
                continue;
            drops++;
            Assert.Contains(pickup.tag, pickups);
            float y = pickup.transform.position.y;
            Play.Do("frames 10");
            // Speed 2 over ten frames of 0.02 is a fall of 0.4, checked to three decimals.
            Assert.Equal(y - 0.4f, pickup.transform.position.y, 3);
        }
        Assert.InRange(drops, 12, 28);
    }

    [Fact]
    public void BreakingTheLastBrickLoadsTheNextLevel()
    {
        // Level 1 needs six hits (1 + 2 + 3); five are given here, and the sixth, after two
        // pickups, loads Level 2 at the end of that frame.
        Play.Level("click", "touch Ball Brick1", "touch Ball Brick2", "touch Ball Brick2", "touch Ball Brick3", "touch Ball Brick3");
        Play.Catch("Widder");
        Play.Catch("ExtraBall");
        Assert.Equal(1, Application.loadedLevel);
        Play.Do("touch Ball Brick3");
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.False(Ball.hasStarted);

        Play.Do("mouse 1600", "frames 1");
        Assert.Equal(13.9f, Play.Find("Paddle").transform.position.x);
        Play.Do("touch Ball Base");
        Assert.Equal(4, ShowText.lifes);
    }

    [Fact]
    public void OnlyTheLastBallCostsALifeAndResetsThePlay()
    {
        Play.Level("click");
        Play.Catch("ExtraBall");
        Play.Catch("Narrow");
        Play.Catch("Pepper");
        Play.Catch("Fog");
        // With an extra ball in play, losing the clone costs no life and keeps the launched state;
        // losing the last ball takes a life and undoes fog, width, paddle pickups and light.
        Play.Do("touch Ball(Clone) Base");
        Assert.Equal(5, ShowText.lifes);
        Assert.True(Ball.hasStarted);
        Assert.False(Play.Shown("Ball(Clone)"));

        Play.Do("touch Ball Base");
        Assert.Equal(4, ShowText.lifes);
        Assert.False(Ball.hasStarted);
        Assert.False(Fog.fogEnable);
        Assert.Equal(0, Paddle.pickUp);
        Assert.Equal(new Vector3(0.16f, 0.26f, 1f), Play.Find("Paddle").transform.localScale);
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Play.Find("Light").GetComponent<Light>().color);

        Object.Instantiate(Resources.Load("Star"), new Vector3(8f, -0.5f, 0f), Quaternion.identity);
        Play.Do("touch Star(Clone) Base");
        Assert.False(Play.Shown("Star(Clone)"));
    }

    [Fact]
    public void TheHudShowsTheScoreAndBelowZeroLivesTheGameIsLost()
    {
        Play.Level("touch Ball Brick1", "frames 1");
        // Breaking Brick1 with its one hit scores 34, which becomes the saved high score at once.
        Assert.Equal("Lifes: 5    Score: 34    High Score: 34", Play.Find("HUD").GetComponent<Text>().text);
        Assert.Equal(34, PlayerPrefs.GetInt("highScore"));

        // Five losses leave 0 lives with the level still loaded; the sixth loads Lose, hides the
        // kept music and resets score to 0 and lives to 5.
        Play.Do(Enumerable.Repeat("touch Ball Base", 5).ToArray());
        Assert.Equal(0, ShowText.lifes);
        Assert.Equal(1, Application.loadedLevel);
        Play.Do("touch Ball Base");
        Assert.Equal("Lose", Application.loadedLevelName);
        Assert.False(DontDestoryOnLoad.dontDestory.gameObject.activeSelf);
        Assert.Equal(0, ShowText.score);
        Assert.Equal(5, ShowText.lifes);
    }

    [Fact]
    public void StarPepperSunAndExtraLifeChangeScoreLightAndLives()
    {
        Play.Level();
        Light light = Play.Find("Light").GetComponent<Light>();
        // Star adds 92; Pepper takes 32 away (92 to 60) and turns the light black; Sun adds 11 (60
        // to 71) and turns it white again; ExtraLife raises 5 lives to 6.
        Play.Catch("Star");
        Assert.Equal(92, ShowText.score);
        Play.Catch("Pepper");
        Assert.Equal(new Color(0f, 0f, 0f, 1f), light.color);
        Assert.Equal(60, ShowText.score);
        Play.Catch("Sun");
        Assert.Equal(new Color(1f, 1f, 1f, 1f), light.color);
        Assert.Equal(71, ShowText.score);
        Play.Catch("ExtraLife");
        Assert.Equal(6, ShowText.lifes);
    }

    [Fact]
    public void WidderStopsAtWidth020AndNarrowAt012()
    {
        Play.Level();
        Transform paddle = Play.Find("Paddle").transform;
        // Two Widders take the width from 0.16 to 0.20 at 50 points each; the third finds the
        // width at 0.20, scores nothing and is still destroyed.
        Play.Catch("Widder");
        Play.Catch("Widder");
        Assert.Equal(new Vector3(0.20f, 0.26f, 1f), paddle.localScale);
        Assert.Equal(2, Paddle.pickUp);
        Assert.Equal(100, ShowText.score);
        GameObject third = Play.Catch("Widder");
        Assert.Equal(new Vector3(0.20f, 0.26f, 1f), paddle.localScale);
        Assert.Equal(100, ShowText.score);
        Assert.False(third);

        // Of five Narrows only four act, taking the width from 0.20 to 0.12 in steps of 0.02; each
        // takes 1 from pickUp (2 to -2) and 50 points (100 to -100).
        for (int i = 0; i < 5; i++)
            Play.Catch("Narrow");
        Assert.Equal(new Vector3(0.12f, 0.26f, 1f), paddle.localScale);
        Assert.Equal(-2, Paddle.pickUp);
        Assert.Equal(-100, ShowText.score);
    }

    [Fact]
    public void AnExtraBallStartsWhereTheBallIsAndTheThirdIsRefused()
    {
        Play.Level("click");
        Play.Catch("ExtraBall");
        GameObject extra = Play.Find("Ball(Clone)");
        // The extra ball starts 0.04 to the right of the ball with velocity (2, 5); the third
        // ExtraBall meets a count of 3, makes no clone and is destroyed.
        Assert.Equal(new Vector2(2f, 5f), extra.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(Play.Find("Ball").transform.position + new Vector3(0.04f, 0f, 0f), extra.transform.position);

        Play.Catch("ExtraBall");
        GameObject refused = Play.Catch("ExtraBall");
        Assert.Equal(3, Ball.ballCount);
        Assert.Equal(2, Host.objects.Count(o => o.name == "Ball(Clone)"));
        Assert.False(refused);
    }

    [Fact]
    public void AnExtraLineAppearsAtItsFixedPoint()
    {
        Play.Level();
        Play.Catch("1 hitExtraLine");
        Assert.Equal(new Vector3(1.64f, 0f, 0f), Play.Find("Line1(Clone)").transform.position);
    }

    [Fact]
    public void UnderFogTheBallPassesThroughAndBreaksTheBricksNearItUntilTheLevelEnds()
    {
        // Only Brick3 is left after these hits; under fog a touch with it scores up to 79 without
        // ending the level, and after launch thirty frames let the fogged ball break it, add 56
        // and load Level 2.
        Play.Level("touch Ball Brick1", "touch Ball Brick2", "touch Ball Brick2");
        Play.Catch("Fog");
        Assert.Equal("FogColor", Play.Find("Ball").GetComponent<Renderer>().material.name);
        Play.Do("touch Ball Brick3");
        Assert.Equal(79, ShowText.score);

        Play.Do("click", "frames 30");
        Assert.Equal(79 + 56, ShowText.score);
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.False(Fog.fogEnable);
    }

    [Fact]
    public void RightClickPausesAndResumesAndEscapeLeavesForTheMenu()
    {
        // Right-click pauses with timeScale 0; while paused, a frame, a mouse move and escape
        // leave the paddle disabled at x 8 and the level loaded, until a second right-click
        // resumes play.
        Play.Level("touch Ball Base", "click", "rclick");
        Assert.Equal(0f, Time.timeScale);
        Play.Do("frames 1", "mouse 1600", "escape");
        Assert.False(Play.Find("Paddle").GetComponent<Paddle>().enabled);
        Assert.Equal(8f, Play.Find("Paddle").transform.position.x);
        Assert.True(Play.Shown("PauseText"));
        Assert.Equal(1, Application.loadedLevel);

        Play.Do("rclick");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Shown("PauseText"));
        Play.Catch("Fog");
        Play.Catch("Star");
        Play.Catch("ExtraBall");
        Play.Do("escape");
        Assert.Equal("Main Menu", Application.loadedLevelName);
        Assert.Equal(5, ShowText.lifes);
        Assert.Equal(0, ShowText.score);
        Assert.Equal(1, Ball.ballCount);
        Assert.False(Fog.fogEnable);
        Assert.False(Ball.hasStarted);
    }

    [Fact]
    public void TheMenuShowsTheButtonOfEachLevelWhoseKeyHoldsItsNumber()
    {
        // Level03 holds 4, not 3, so its button stays hidden, while Level2Button, for the level
        // just reached, shows.
        Play.Start("press Menu LoadLevel Level 2", "frames 1", "jump");
        PlayerPrefs.SetInt("Level03", 4);
        Play.Do("frames 1");
        Assert.True(Play.Shown("Level2Button"));
        Assert.False(Play.Shown("Level1Button"));
        Assert.False(Play.Shown("Level3Button"));

        Ball.hasStarted = true;
        Play.Do("press Levels ballFalse");
        Assert.False(Ball.hasStarted);
    }

    [Fact]
    public void MenuButtons()
    {
        Play.Start("press Menu LoadLevel Level 1", "frames 1", "escape");
        PlayerPrefs.SetInt("highScore", 120);
        Play.Do("press Menu Reset", "press Menu Rate", "press Menu Pro");
        Assert.Equal("High Score: 120", Play.Find("HighScore").GetComponent<Text>().text);
        Assert.Equal(0, Brick.breakableCount);
        Assert.Equal(2, Regex.Matches(Play.output.ToString(), "url https://play.google.com/store/apps/").Count);
        Assert.False(Cursor.visible);

        Play.Do("press HighScore Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("highScore"));
        // Over 200 seeds with lives set to 0, ExtraLifes grants every count from 1 to 4.
        Assert.Equal(Enumerable.Range(1, 4), Draws(() =>
        {
            ShowText.lifes = 0;
            Play.Do("press Menu ExtraLifes");
            return ShowText.lifes;
        }));
        // Range(7, 29) is 7 to 35, so RandomChoose must load every build index, and so every
        // level, from Level 7 to Level 35.
        Assert.Equal(Enumerable.Range(7, 29), LevelsLoadedBy("press Menu RandomChoose", "Main Menu"));
    }

    [Fact]
    public void AnAdLoadsItsSceneAndTheRandomAdALevelFrom7To35()
    {
        // With every ad reported finished, the Ad button returns to the Main Menu with 1 to 4
        // lives; after a skipped ad the random ad button loads Level 7 to Level 35.
        Play.Start("press Menu LoadLevel Lose", "ad finished");
        Assert.Equal(Enumerable.Range(1, 4), Draws(() =>
        {
            ShowText.lifes = 0;
            Play.Do("press Ad ShowAd");
            Assert.Equal("Main Menu", Application.loadedLevelName);
            int lifes = ShowText.lifes;
            Play.Do("press Menu LoadLevel Lose");
            return lifes;
        }));

        Play.Do("ad skipped");
        Assert.Equal(Enumerable.Range(7, 29), LevelsLoadedBy("press RandomAd ShowAd", "Lose"));
    }

    [Fact]
    public void TheFirstMusicIsKeptAcrossLoadsAndTheLogoSpins()
    {
        // Ten frames of 0.02 at a rate of 30 turn the logo 6 degrees about x.
        Play.Start("frames 10");
        GameObject music = Play.Find("Music");
        Assert.Equal(new Vector3(6f, 0f, 0f), Play.Find("Logo").transform.eulerAngles);

        Play.Do("press Menu LoadLevel Level 1", "frames 1");
        Assert.Same(music, Play.Find("Music"));
        Assert.Equal(1, Host.objects.Count(o => o.name == "Music"));
    }
}

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void BackgroundSoundMutesTheKeptMusicThenBringsItBackEvenAfterALoss()
    {
        Play.Start("press Menu BackgroundSound");
        AudioSource music = Play.Find("Music").GetComponent<AudioSource>();
        Assert.True(music.mute);
        Play.Do("press Menu BackgroundSound");
        Assert.False(music.mute);

        ShowText.lifes = 0;
        Play.Do("press Menu LoadLevel Level 1", "frames 1", "touch Ball Base", "press LevelManager BackgroundSound");
        Assert.False(music.gameObject.activeSelf);
        Assert.True(music.mute);
    }

    [Fact]
    public void PaddleRangeFollowsItsWidthAndAtThreeTheScoreMovesEachFrame()
    {
        Play.Level("mouse 1600");
        Play.Catch("Widder");
        Play.Do("frames 1");
        // The right limit moves by 0.1 for each 0.02 of width: 13.9 at 0.16, 13.8 at 0.18 after
        // one Widder, and 14 at 0.14 after two Narrows.
        Assert.Equal(13.8f, Play.Find("Paddle").transform.position.x);
        Play.Catch("Narrow");
        Play.Catch("Narrow");
        Play.Do("frames 1");
        Assert.Equal(14f, Play.Find("Paddle").transform.position.x);

        int score = ShowText.score;
        // Starting from 4, two frames add 46 (23 each) and leave pickUp at 3; at -3, one frame
        // takes 23 away.
        Paddle.pickUp = 4;
        Play.Do("frames 2");
        Assert.Equal(score + 46, ShowText.score);
        Assert.Equal(3, Paddle.pickUp);
        Paddle.pickUp = -3;
        Play.Do("frames 1");
        Assert.Equal(score + 23, ShowText.score);
    }

    [Fact]
    public void WallsAndPaddleDoNothingBeforeLaunch()
    {
        Play.Level("touch Ball WallLeft", "touch Ball Paddle");
        Assert.Equal(new Vector2(0f, 0f), Play.Find("Ball").GetComponent<Rigidbody2D>().velocity);
        Assert.Equal("", Play.output.ToString());
    }

    [Fact]
    public void WithNoAdReadyTheButtonsLoadAsAfterAFailedAd()
    {
        // With isInitialized false, isReady is false, so both ad buttons act as after a failed ad:
        // the Main Menu with 5 lives, and a random level from 7 to 35.
        Play.Start("press Menu LoadLevel Lose");
        UnityEngine.Advertisements.Advertisement.isInitialized = false;
        Play.Do("press Ad ShowAd");
        Assert.Equal("Main Menu", Application.loadedLevelName);
        Assert.Equal(5, ShowText.lifes);

        Play.Do("press Menu LoadLevel Lose");
        UnityEngine.Advertisements.Advertisement.isInitialized = false;
        Play.Do("press RandomAd ShowAd");
        Assert.InRange(Application.loadedLevel, 7, 35);
    }
}
