using System;
using UnityEngine;
using Xunit;

public class MoveTests : GameTest
{
    /// <summary>
    /// Starts a level after a first launch (no key held), with the powers named (their keys at 1):
    /// the hen waits at the start door.
    /// </summary>
    [Fact]
    public void Swipes_turn_and_run_the_hen_a_tap_jumps_a_swipe_down_drops_walls_stop_it_bumpers_launch_and_turn_it_to_the_exit()
    {
        PlayerPrefs.SetInt("map_lvl", 5);
        GameObject poule = Play("level 5", "swapeDown");
        Transform hen = poule.transform;

        // A left swipe ends the intro: the hen turns left and runs until the wall stops it.
        Program.Run("swipe 1300 540 900 540");
        Engine.RunSeconds(0.6f);
        Assert.True(hen.localScale.x < 0f);
        float x = hen.position.x;
        Engine.RunSeconds(0.3f);
        Assert.Equal(x, hen.position.x, 2);
        Assert.True(x < 0f);

        Release();
        Assert.True(hen.localScale.x > 0f);
        Engine.RunSeconds(1f);
        Assert.True(hen.position.x > x + 2.5f);

        // A tap jumps onto the platform (top 0.25); a swipe down drops through it to the floor.
        Program.Run("tap 960 540");
        Assert.Equal(1, PlayerPrefs.GetInt("nb_jump"));
        Engine.RunSeconds(0.5f);
        Assert.Equal(0.6f, hen.position.y, 2);
        Program.Run("swipe 960 700 960 300");
        Engine.RunSeconds(0.5f);
        Assert.Equal(-0.35f, hen.position.y, 2);
        Assert.True(hen.position.x < 7.5f);

        // The bumper at x 10 launches it high; run left into it, it turns the hen back to the right.
        RunUntil(() => hen.position.y > 1.5f, 2f);
        Assert.Contains("sound: music plays bumper", lines);
        RunUntil(() => hen.position.y < -0.3f, 2f);
        lines.Clear();
        Program.Run("swipe 1300 540 900 540");
        RunUntil(() => hen.localScale.x < 0f, 1f);
        RunUntil(() => hen.localScale.x > 0f, 2f);
        Assert.InRange(hen.position.x, 10f, 11.5f);
        Assert.Contains("sound: music plays jump_ressort", lines);

        // On to the exit: the level is finished and the next one opens on the map.
        SwipeUpAtTheExit();
        RunUntil(() => PlayerPrefs.GetInt("map_lvl") == 6, 5f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_hold_in_the_air_opens_the_parachute_a_station_toggles_the_jetpack_that_thrusts_drains_and_refills()
    {
        GameObject poule = Play("level 6", "parachute", "jetPack");
        Transform hen = poule.transform;
        update_info info = poule.GetComponent<update_info>();

        // A jump lands within 0.6 s; held in the air, the parachute opens and the hen sinks slowly.
        Release();
        Program.Run("tap 960 540");
        Program.Run("hold 960 540 40");
        Assert.Contains("sound: music plays parachute_open", lines);
        Assert.True(hen.position.y > -0.2f);

        // The station at x 6 gives the jetpack and draws the hen onto it.
        RunUntil(() => info.jetpack && !info.animate, 4f);
        Assert.Equal(6f, hen.position.x, 1);
        GameObject fuel = GameObject.Find("jetFuel");
        Assert.True(fuel.GetComponent<SpriteRenderer>().enabled);

        // Two fingers thrust straight up and drain the fuel; standing still refills it.
        Program.Run("hold2 400 540 1500 540 30");
        Assert.True(hen.position.y > 0.3f);
        Assert.True(fuel.transform.localScale.x < 0.9f);
        Engine.RunSeconds(2f);
        Assert.Equal(-0.35f, hen.position.y, 2);
        Assert.Equal(1f, fuel.transform.localScale.x);

        // One finger on the right flies right, into the station at x 11, which takes the jetpack back.
        Program.Run("hold 1500 540 60");
        RunUntil(() => !info.jetpack, 2f);
        Assert.False(fuel.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(11f, hen.position.x, 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_hen_goes_through_a_pipe_by_its_arrows_and_rides_an_air_stream_until_a_swipe()
    {
        GameObject poule = Play("level 9");
        Transform hen = poule.transform;
        update_info info = poule.GetComponent<update_info>();

        // The mouth at x 4 draws it in; the arrow at x 6 turns it up, the one at y 1.45 to the right,
        // to the upright mouth at x 8.5 that lets it out onto the ledge (top 1.1).
        Release();
        RunUntil(() => info.tube, 2f);
        Assert.Contains("sound: music plays tuyau_in", lines);
        RunUntil(() => hen.position.y > 0.5f, 1f);
        Assert.InRange(hen.position.x, 5.8f, 6.1f);
        RunUntil(() => !info.tube, 1f);
        Assert.Contains("sound: music plays tuyau_out", lines);
        Engine.RunSeconds(0.5f);
        Assert.Equal(1.45f, hen.position.y, 2);
        Assert.True(hen.position.x > 9f);

        // The stream at x 17 draws it to its middle and lifts it; a right swipe throws it out.
        RunUntil(() => info.elevator, 3f);
        Engine.RunSeconds(1f);
        Assert.Equal(17f, hen.position.x, 1);
        Assert.True(hen.position.y > 1f);
        Release();
        Assert.False(info.elevator);
        Engine.RunSeconds(1f);
        Assert.Equal(-0.35f, hen.position.y, 2);
        Assert.True(hen.position.x > 18f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_power_block_of_level_3_grants_the_swipe_down_and_its_tutorial_stops_the_game_until_it_is_closed()
    {
        GameObject poule = Play("level 3");
        Transform hen = poule.transform;

        Release();
        RunUntil(() => PlayerPrefs.GetInt("swapeDown") == 1, 1f);
        Assert.True(poule.GetComponent<pouvoir>().swape_bas);
        Assert.Contains("progress ACHIEVEMENT_ID_POWER_3 100", Social.Reports);
        Assert.Contains("sound: music plays power_take", lines);
        Assert.Equal("ACTIVE", PlayerPrefs.GetString("level 3save"));

        // Its tutorial stops the game and hides the HUD; "next" turns the page, "ending" closes it.
        Canvas hud = GameObject.Find("Canvas").GetComponent<Canvas>();
        Engine.Step();
        Vector3 at = hen.position;
        Engine.RunSeconds(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(hud.enabled);
        Assert.Equal(at, hen.position);
        GameObject tutorial = GameObject.Find("descendre_canvas(Clone)");
        Program.Press("descendre_canvas(Clone)/next");
        Assert.False(tutorial.transform.Find("first").gameObject.activeSelf);
        Program.Press("descendre_canvas(Clone)/ending");
        Assert.Null(GameObject.Find("descendre_canvas(Clone)"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(hud.enabled);
        Assert.False(GameObject.Find("Main Camera").GetComponent<camera>().is_paused);

        // Drawn onto the block, the hen waits there for a swipe.
        Engine.RunSeconds(1f);
        Assert.Equal(2.2f, hen.position.x, 1);
        Release();
        Engine.RunSeconds(0.5f);
        Assert.True(hen.position.x > 3f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_first_play_bulb_and_enemy_tutorials_stop_the_game_until_their_last_page_closes_them()
    {
        PlayerPrefs.DeleteKey("elementFirst");
        PlayerPrefs.DeleteKey("tuto_ampoule");
        GameObject poule = Play("level 3", "swapeDown");
        update_info info = poule.GetComponent<update_info>();

        // The first-play tutorial: the game waits, a swipe does nothing, until its pages are turned.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Program.Find("begin_canvas_new/pages").activeSelf);
        Release();
        Assert.True(info.began);
        Program.Press("begin_canvas_new/pages/next");
        Program.Press("begin_canvas_new/pages/next");
        Program.Press("begin_canvas_new/pages/ending");
        Assert.Null(GameObject.Find("begin_canvas_new"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("check", PlayerPrefs.GetString("elementFirst"));

        // Five bulbs lit show the bulbs' tutorial; its close resumes the game through the camera.
        Release();
        RunUntil(() => GameObject.Find("ampoule_canvas(Clone)") != null, 3f);
        Assert.Equal(1, PlayerPrefs.GetInt("tuto_ampoule"));
        Engine.Step();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("Main Camera").GetComponent<camera>().is_paused);
        Program.Press("ampoule_canvas(Clone)/ending");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("Main Camera").GetComponent<camera>().is_paused);

        // Further on, the enemies' tutorial shows once.
        RunUntil(() => GameObject.Find("mob_canvas(Clone)") != null, 5f);
        Assert.Equal(1, PlayerPrefs.GetInt("tutoMob"));
        Engine.Step();
        Assert.Equal(0f, Time.timeScale);
        Program.Press("mob_canvas(Clone)/ending");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(GameObject.Find("Canvas").GetComponent<Canvas>().enabled);
        Assert.Empty(Engine.Errors);
    }
}
