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
        LevelProgress.loadLevelName = null;
        Scenes.Register();
        Console.SetOut(output);
    }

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
