using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and a save in a file of its own that holds only the marks
/// of the first-play and bulb tutorials seen (they stop the game when shown; their own test takes
/// the marks away), and sees the lines that the game reports. It runs as on a device whose locale
/// writes decimals with a comma.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> lines = new List<string>();
    protected readonly string savePath = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid().ToString("N") + ".txt");

    protected GameTest()
    {
        Engine.Reset();
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        Engine.Reported += lines.Add;
        PlayerPrefs.FilePath = savePath;
        PlayerPrefs.SetString("elementFirst", "check");
        PlayerPrefs.SetInt("tuto_ampoule", 1);
    }

    /// <summary>Opens a level as the title's tap would resume it, with these powers owned; gives the hen.</summary>
    protected static GameObject Play(string level, params string[] powers)
    {
        PlayerPrefs.SetString("key", "FALSE");
        PlayerPrefs.SetString("nameOfLevel", level);
        PlayerPrefs.SetString("language", "english");
        foreach (string power in powers) PlayerPrefs.SetInt(power, 1);
        Scenes.Open(Scenes.Level);
        return GameObject.Find("poule(Clone)");
    }

    /// <summary>A left-to-right swipe: ends the hen's intro and releases it where it is stopped.</summary>
    protected static void Release() { Program.Run("swipe 900 540 1300 540"); }

    /// <summary>At the door, the hen waits for a swipe up once it has reached its middle.</summary>
    protected static void SwipeUpAtTheExit()
    {
        RunUntil(() => GameObject.Find("poule(Clone)").GetComponent<Animation>().lastPlayed == "main_ending", 15f);
        Vector2 at = Hands.OnScreen(GameObject.Find("poule(Clone)").transform.position);
        Hands.Swipe(at, at + new Vector2(0f, 500f), 6);
    }

    protected static void RunUntil(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60f && !done(); i++) Engine.Step();
        Assert.True(done(), "not within " + seconds + " s");
    }

    public void Dispose()
    {
        Engine.Reported -= lines.Add;
        Engine.Reset();
        PlayerPrefs.FilePath = null;
        File.Delete(savePath);
    }
}
