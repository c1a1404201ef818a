using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and an empty save in a file of its own, and sees the lines
/// that the game reports.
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
    }

    public void Dispose()
    {
        Engine.Reported -= lines.Add;
        Engine.Reset();
        PlayerPrefs.FilePath = null;
        File.Delete(savePath);
    }
}
