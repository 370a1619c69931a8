using System;
using Runner;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the example starts it: the scene it builds, frames of 1/60 s, taps and clicks.
/// </summary>
static class Play
{
    public static void Launch(bool keepPrefs = false)
    {
        if (!keepPrefs)
        {
            PlayerPrefs.DeleteAll();
        }
        Scene.Build();
        Wait(1);
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Host.Frame();
        }
    }

    /// <summary>A press and release, then 0.3 s: past the buttons' delays.</summary>
    public static void Click(string name)
    {
        GameObject target = Host.Find(name);
        Assert.NotNull(target);
        Host.Click(target);
        Wait(0.3f);
    }

    public static void Tap(float x, float y)
    {
        Host.Tap(x, y);
        Host.Frame();
    }

    public static RPlayer Player
    {
        get { return RPlayer.GetInstance(); }
    }

    public static Rigidbody2D Body
    {
        get { return Player.GetComponent<Rigidbody2D>(); }
    }

    public static float X
    {
        get { return Player.transform.position.x; }
    }

    /// <summary>Runs until the player reaches x or the run ends, tapping the right half (a jump)
    /// once it passes each of the given x.</summary>
    public static void RunTo(float x, params float[] jumpAt)
    {
        int next = 0;
        for (int frame = 0; frame < 60 * 30 && X < x && Player.isRun; frame++)
        {
            if (next < jumpAt.Length && X >= jumpAt[next])
            {
                Host.Tap(1500, 500);
                next++;
            }
            Host.Frame();
        }
    }

    /// <summary>Runs into a game over and waits for the finish panel.</summary>
    public static void GameOver(params float[] jumpAt)
    {
        RunTo(float.MaxValue, jumpAt);
        Assert.True(Player.isGameOver);
        Wait(2.1f);
    }

    public static bool Active(string name)
    {
        return Host.Find(name) != null;
    }

    public static string Sprite(string name)
    {
        return Host.Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    /// <summary>The number that the active digit sprites of these slots show, in this order.</summary>
    public static int Number(params string[] slots)
    {
        string digits = string.Empty;
        foreach (string slot in slots)
        {
            if (Active(slot))
            {
                digits += Sprite(slot).Substring(Sprite(slot).IndexOf('_') + 1);
            }
        }
        return int.Parse(digits);
    }

    public static string Text(string name)
    {
        return Host.Find(name).GetComponent<TextMesh>().text;
    }
}
