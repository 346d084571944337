using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with its own saved data, and fails on any script error.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "tilt-maze-tests", Guid.NewGuid().ToString());
    protected Host host;

    protected GameTest()
    {
        PlayerPrefs.Folder = folder;
    }

    protected GameManager gm { get { return host.gm; } }
    protected SavingGameData saved { get { return gm.GetComponent<SavingGameData>(); } }
    protected GameObject ball { get { return gm.players[0]; } }

    /// <summary>Starts the game for a player who has won up to highestLevel.</summary>
    protected void Start(int highestLevel = 0)
    {
        if (highestLevel > 0)
        {
            PlayerPrefs.SetInt("maxWonLevelNum", highestLevel);
        }
        host = new Host(1);
    }

    protected string Run(params string[] lines)
    {
        return string.Concat(lines.Select(host.Run));
    }

    /// <summary>Plays the highest unlocked level: Play, then Start Game.</summary>
    protected void PlayLevel(int level)
    {
        Start(level);
        Run("click Play", "wait 0.1", "click Start_Game");
    }

    /// <summary>Runs frames until the condition holds, failing after the given seconds.</summary>
    protected void WaitUntil(Func<bool> condition, float seconds = 10)
    {
        for (int frame = 0; frame < seconds * 60 && !condition(); frame++)
        {
            host.Wait(1f / 60);
        }
        Assert.True(condition(), "still waiting after " + seconds + " s");
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", got " + actual);
    }

    /// <summary>A saved value as the next start of the game reads it from the prefs file.</summary>
    protected int SavedOnDisk(string key)
    {
        PlayerPrefs.Folder = PlayerPrefs.Folder;
        return PlayerPrefs.GetInt(key, -1);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }
}
