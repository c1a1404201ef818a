/*
 * Builds first_time on a save that holds only the tutorial marks and checks the defaults it
 * writes, then builds it again on the same file to show that a value already there is kept.
 */
using UnityEngine;
using Xunit;

public class FirstLaunchTests : GameTest
{
    [Fact]
    public void An_empty_save_gets_the_defaults_once()
    {
        Engine.Build(() => new GameObject("Camera_1").AddComponent<first_time>());

        Assert.Equal("active", PlayerPrefs.GetString("begans"));
        Assert.Equal(0, PlayerPrefs.GetInt("swapeDown"));
        Assert.True(PlayerPrefs.HasKey("jetPack"));
        Assert.Equal("level 1", PlayerPrefs.GetString("nameOfLevel"));
        Assert.Equal("void", PlayerPrefs.GetString("countLvl"));
        Assert.Equal("FALSE", PlayerPrefs.GetString("isDoorOpen"));
        Assert.Equal("FALSE", PlayerPrefs.GetString("key"));

        // A changed value that the second build must not overwrite.
        PlayerPrefs.SetString("nameOfLevel", "level 7");
        Engine.Step();
        PlayerPrefs.FilePath = savePath;
        Engine.Build(() => new GameObject("Camera_1").AddComponent<first_time>());

        Assert.Equal("level 7", PlayerPrefs.GetString("nameOfLevel"));
    }
}
