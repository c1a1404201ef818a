using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void Skipping_the_intro_and_tapping_leads_to_the_world_map()
    {
        Scenes.Open(Scenes.Title);
        Program.Run("event Camera_1/Animation/Logo Launch_Intro");

        Program.Press("Canvas/cool");
        Program.Press("Canvas/tap");
        Assert.Equal("TRUE", PlayerPrefs.GetString("first_zoom"));
        Assert.Equal(Scenes.Title, SceneManager.GetActiveScene().name);

        Engine.RunSeconds(2f);

        Assert.Contains("scene: loading instance_lvl", lines);
        Assert.Equal(Scenes.WorldMap, SceneManager.GetActiveScene().name);
    }
}
