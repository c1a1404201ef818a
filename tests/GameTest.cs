using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and a save in a file of its own that holds only the marks
/// of the first-play and bulb tutorials seen (they stop the game when shown; their own test takes
/// the marks away), and sees the lines that the game reports.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> lines = new List<string>();
    protected readonly string savePath = Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid().ToString("N") + ".txt");

    protected GameTest()
    {
        Engine.Reset();
        Engine.Reported += lines.Add;
        PlayerPrefs.FilePath = savePath;
        PlayerPrefs.SetString("elementFirst", "check");
        PlayerPrefs.SetInt("tuto_ampoule", 1);
    }

    public void Dispose()
    {
        Engine.Reported -= lines.Add;
        Engine.Reset();
        PlayerPrefs.FilePath = null;
        File.Delete(savePath);
    }
}
