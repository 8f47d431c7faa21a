using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one current scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as example/ starts it, with input lines as a player types them.</summary>
public abstract class Play
{
    /// <summary>Starts the program from the PlayerPrefs given here alone.</summary>
    protected static void Launch(params (string key, int value)[] prefs)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
        // Clears whatever an earlier test left, so only the prefs passed here are set when the
        // program starts.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Host.Launch();
    }

    protected static void Type(params string[] lines)
    {
        foreach (var line in lines) Host.Command(line);
    }

    /// <summary>Runs frames until the condition holds; fails after the limit.</summary>
    protected static void Until(Func<bool> condition, int frames = 1000)
    {
        // The condition is checked before each frame, so one that already holds runs no frame.
        for (int i = 0; !condition(); i++)
        {
            // Fails before stepping, so at most the given number of frames run.
            Assert.True(i < frames, "the awaited state never came");
            Type("frames 1");
        }
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    /// <summary>
    /// Keeps the order of the names given.
    /// </summary>
    protected static string[] ShownOf(params string[] names) => names.Where(Shown).ToArray();
    protected static Text Text(string name) => Find(name).GetComponent<Text>();
    protected static Vector3 At(string name) => Find(name).transform.position;
}
