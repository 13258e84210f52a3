using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's host with no saved prefs and the scripts' statics back at their first values.</summary>
static class Play
{
    public static StringWriter output;

    public static void Start(params string[] lines)
    {
        Ball.hasStarted = false;
        Ball.ball = null;
        Ball.ballCount = 1;
        Brick.breakableCount = 0;
        DontDestoryOnLoad.dontDestory = null;
        Fog.fogEnable = false;
        Level_Manager.bckSnd = false;
        MainMenu.pauseActive = false;
        Paddle.paddle = null;
        Paddle.pickUp = 0;
        ShowText.lifes = 5;
        ShowText.score = 0;
        ShowText.highScore = 0;
        File.Delete(PlayerPrefs.file);
        Console.SetOut(output = new StringWriter());
        Game.Start();
        Do(lines);
    }

    /// <summary>Level 1 with the pointer in the middle of the screen and the ball on the paddle.</summary>
    public static void Level(params string[] lines)
    {
        Start("press Menu LoadLevel Level 1", "mouse 800", "frames 1");
        Do(lines);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Game.Do(line);
    }

    public static GameObject Find(string name) => Game.Find(name);

    public static bool Shown(string name) => Host.objects.Exists(o => o && o.activeSelf && o.name == name);

    /// <summary>The pickup loaded from Resources under this key falls onto the paddle.</summary>
    public static GameObject Catch(string key)
    {
        var pickup = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(key), Find("Paddle").transform.position, Quaternion.identity);
        Do("frames 1", "touch " + pickup.name + " Paddle");
        return pickup;
    }
}
