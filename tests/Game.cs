using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts where a player starts: a fresh engine with the example's scenes, nothing saved,
/// signed out, an ad ready and watched to the end. It plays through the example's commands.
/// </summary>
public abstract class Game
{
    protected readonly StringWriter printed = new StringWriter();

    protected Game()
    {
        Engine.Reset();
        PlayServices.I = new PlayServices();
        PlayGamesPlatform.Instance = new PlayGamesPlatform();
        Advertisement.ready = true;
        Advertisement.shown = 0;
        Advertisement.result = ShowResult.Finished;
        Console.SetOut(printed);
        Scenes.Register();
    }

    /// <summary>Runs the commands in turn and returns what the last one showed.</summary>
    protected static string Run(params string[] commands) => commands.Select(Commands.Run).ToArray().Last();

    /// <summary>The shoot button pressed twice, the meter running in between, then the roll.</summary>
    protected static string Shoot(string meterSeconds, string rollSeconds = "4") => Run("click Shoot", "wait " + meterSeconds, "click Shoot", "wait " + rollSeconds);

    protected static void SignIn()
    {
        PlayGamesPlatform.Instance.authenticated = true;
        PlayServices.I.loggedIn = true;
    }

    protected static GameManager game => GameManager.instance;
    protected static UIElements ui => UIElements.instance;
    protected static Transform ball => game.ball.transform;
    protected static PlayGamesPlatform playGames => PlayGamesPlatform.Instance;

    protected static void AssertNear(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", got " + actual);
}
