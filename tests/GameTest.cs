using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as a new install would: the engine reset, no saved values,
/// the static game state cleared and the example's scenes registered. Commands are the host's.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Engine.Reset();
        foreach (var field in typeof(StaticVariables).GetFields()) field.SetValue(null, null);
        GameManager.usecontrol = true;
        LevelProgress.loadLevelName = null;
        Scenes.Register();
        Console.SetOut(output);
    }

    /// <summary>Starts the game and waits for the menu, as a player does.</summary>
    protected static void StartAtMenu()
    {
        Engine.LoadNow("Splash");
        Type("wait 0.5");
    }

    /// <summary>Saves what a player who has played before has, so the first-run values are not seeded.</summary>
    protected static void Returning(string strength = "00000", int score = 0)
    {
        PlayerPrefs.SetString("unlockedStars", "00000000000000000000");
        PlayerPrefs.SetString("unlockedStrength", strength);
        PlayerPrefs.SetString("tutoComplete", "true");
        PlayerPrefs.SetInt("totalScore", score);
    }

    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    protected static int Score { get { return PlayerPrefs.GetInt("totalScore"); } }

    protected static void Type(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static bool Active(string name) { return GameObject.Find(name) != null; }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Reset();
        File.Delete(prefs);
    }
}
