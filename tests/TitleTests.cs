using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void The_intro_plays_on_its_own_or_is_skipped_and_a_tap_leads_to_the_world_map()
    {
        // The logo's and the intro's clips fire their events by themselves: the rain starts and
        // the title shows.
        Scenes.Open(Scenes.Title);
        Engine.RunSeconds(12f);
        Assert.Contains("sound: Camera_1 plays rain (loop)", lines);
        Assert.False(Program.Find("Intro").activeSelf);

        Program.Press("Canvas/tap");
        Assert.Equal("TRUE", PlayerPrefs.GetString("first_zoom"));
        Assert.Equal(Scenes.Title, SceneManager.GetActiveScene().name);
        Engine.RunSeconds(2f);
        Assert.Contains("scene: loading instance_lvl", lines);
        Assert.Equal(Scenes.WorldMap, SceneManager.GetActiveScene().name);

        // Once the logo is over, its skip button skips the intro.
        Scenes.Open(Scenes.Title);
        Engine.RunSeconds(2.5f);
        Program.Press("Canvas/cool");
        Program.Press("Canvas/tap");
        Engine.RunSeconds(2f);
        Assert.Equal(Scenes.WorldMap, SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }
}
