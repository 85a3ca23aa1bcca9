// Test base: every test starts a fresh engine world with its own PlayerPrefs file, on the host's scenes and prefabs.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Scenes.RegisterAll();
    }

    protected GameTest()
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");
        Engine.Reset();
    }

    public void Dispose()
    {
        Engine.Reset();
        File.Delete(PlayerPrefs.file);
    }

    /// <summary>A second start of the game: the world is gone, PlayerPrefs are read back from their file.</summary>
    protected static void Restart()
    {
        Engine.Reset();
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Step();
    }

    protected static void Do(string command)
    {
        Commands.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Commands.Find(name);
    }

    protected static bool Logged(string line)
    {
        return Debug.history.Contains(line);
    }

    protected static int Money
    {
        get { return Main.Sington().GetUserData().money; }
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static bool Active(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static float Scale(string name)
    {
        return Find(name).transform.localScale.x;
    }
}
