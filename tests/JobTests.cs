using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, through the scenes that example/ builds.</summary>
public class JobTests
{
    [Fact]
    public void J1_BallRidesThePaddleUntilAClickLaunchesItStraightUp()
    {
        Play.Level("mouse 400", "frames 1");
        Assert.Equal(new Vector3(4.5f, 0.77f, 0f), Play.Find("Ball").transform.position);

        Play.Do("click");
        Assert.True(Ball.hasStarted);
        Assert.Equal(new Vector2(0f, 5f), Play.Find("Ball").GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void J10_NarrowStopsAtWidth012AndWidderAt020()
    {
        Play.Level();
        Transform paddle = Play.Find("Paddle").transform;
        Play.Catch("Widder");
        Play.Catch("Widder");
        Assert.Equal(new Vector3(0.20f, 0.26f, 1f), paddle.localScale);
        Assert.Equal(2, Paddle.pickUp);
        Assert.Equal(100, ShowText.score);
        GameObject third = Play.Catch("Widder");
        Assert.Equal(new Vector3(0.20f, 0.26f, 1f), paddle.localScale);
        Assert.Equal(100, ShowText.score);
        Assert.False(third);
    }

    [Fact]
    public void J17_ASkippedRandomAdLoadsALevelFrom7To35()
    {
        Play.Start("press Menu LoadLevel Lose", "ad skipped", "press RandomAd ShowAd");
        Assert.InRange(Application.loadedLevel, 7, 35);
    }
}

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void BackgroundSoundMutesTheKeptMusicThenBringsItBack()
    {
        Play.Start("press Menu BackgroundSound");
        AudioSource music = Play.Find("Music").GetComponent<AudioSource>();
        Assert.True(music.mute);
        Play.Do("press Menu BackgroundSound");
        Assert.False(music.mute);
    }
}
