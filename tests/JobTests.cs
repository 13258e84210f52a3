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
}
