/*
 * Tests how the hen breathes and moves under water in two levels: breath drains until it drowns,
 * the lifeline buoy refills it, the diving suit slows the drain, and the subMarin power lets it
 * steer out. Each scenario starts with Dive, which plays the level with the given powers, releases
 * the hen and runs the engine until its water_info reports sous_leau, with a limit of 3. Each
 * scenario then drives input and time and checks components, the game-over canvas and logged sound
 * lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WaterTests : GameTest
{
    static GameObject Dive(string level, params string[] powers)
    {
        GameObject poule = Play(level, powers);
        Release();
        RunUntil(() => poule.GetComponent<water_info>().sous_leau, 3f);
        return poule;
    }

    [Fact]
    public void Breath_drains_under_water_until_the_hen_drowns_the_buoy_refills_it_at_the_surface_the_suit_slows_it()
    {
        GameObject poule = Dive("level 7");
        Image bar = GameObject.Find("life_bar").GetComponent<Image>();
        Engine.RunSeconds(1f);
        Assert.True(bar.enabled);
        // A fill of 0.92–0.93 after one second means roughly 7–8% drains per second, so the bar
        // empties in about 13 seconds, inside the 15-second limit below.
        Assert.InRange(bar.fillAmount, 0.92f, 0.93f);
        RunUntil(() => poule.GetComponent<update_info>().deadWater, 15f);
        Assert.Contains("sound: music plays death_oxygene", lines);
        Assert.True(GameObject.Find("Canvas/game_over").activeSelf);

        // With the buoy, a swipe up floats the hen to the surface, where its breath is full again.
        poule = Dive("level 7", "lifeline");
        // The bar is found again because each Dive plays the level anew.
        bar = GameObject.Find("life_bar").GetComponent<Image>();
        Engine.RunSeconds(1f);
        Program.Run("swipe 960 300 960 700");
        Engine.RunSeconds(2f);
        Assert.False(poule.GetComponent<water_info>().sous_leau);
        Engine.RunSeconds(2f);
        Assert.Equal(1f, bar.fillAmount);
        Assert.Equal(-0.87f, poule.transform.position.y, 1);

        // With the diving suit on, breath lasts three times longer.
        poule = Dive("level 7", "divingSuit");
        bar = GameObject.Find("life_bar").GetComponent<Image>();
        Engine.RunSeconds(1f);
        Assert.True(poule.transform.Find("divingSuit").GetComponent<SpriteRenderer>().enabled);
        // 0.97–0.98 after one second is about a third of the plain drain.
        Assert.InRange(bar.fillAmount, 0.97f, 0.98f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Under_its_surface_band_the_hen_becomes_a_submarine_that_steers_out_of_the_water_without_the_power_it_dies()
    {
        GameObject poule = Dive("level 8");
        RunUntil(() => poule.GetComponent<update_info>().death, 2f);
        Assert.True(GameObject.Find("Canvas/game_over").activeSelf);

        poule = Dive("level 8", "subMarin");
        update_info info = poule.GetComponent<update_info>();
        RunUntil(() => info.sous_marin, 2f);
        Assert.True(poule.transform.Find("subMarin").GetComponent<SpriteRenderer>().enabled);

        // A finger on the left half turns its nose up: it climbs out of the water and the hen jumps out.
        Program.Run("hold 300 540 20");
        Assert.InRange(poule.transform.eulerAngles.z, 45f, 75f);
        RunUntil(() => !info.sous_marin, 2f);
        // This is above -0.9, near the -0.87 surface height from the buoy check.
        Assert.True(poule.transform.position.y > -0.9f);
        Assert.False(poule.transform.Find("subMarin").GetComponent<SpriteRenderer>().enabled);
        Assert.Empty(Engine.Errors);
    }
}
