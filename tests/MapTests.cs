/*
 * Opens the world map and drives it by touches and button presses: panning and zooming the camera,
 * the walk of the hen's marker to a newly reached dot, the level panel that a reached dot opens,
 * and the settings that reset progress or unlock the powers. State is set up through save keys
 * before the scene opens and read back from scene objects and the save.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// Turns the object's world position into a screen point and taps there, so the touch lands on
    /// that dot.
    /// </summary>
    static void Tap(string path) { Hands.Tap(Hands.OnScreen(Program.Find(path).transform.position)); }

    [Fact]
    public void A_drag_pans_within_the_map_and_the_buttons_zoom_out_and_in()
    {
        PlayerPrefs.SetInt("First_Hand_Event", 1);
        PlayerPrefs.SetString("first_zoom", "FALSE");
        Scenes.Open(Scenes.WorldMap);
        Transform cam = Program.Find("MainCamera").transform;
        Camera camera = cam.GetComponent<Camera>();
        // The map opens at (-45, -31.3) with an orthographic size of 7; the pinch widens the view.
        Assert.Equal(new Vector3(-45f, -31.3f, 0f), cam.position);
        Assert.Equal(7f, camera.orthographicSize);

        Program.Run("pinch 960 540 500 400");
        float size = camera.orthographicSize;
        Assert.True(size > 7f);
        // Away from the dot under the hen: a touch that begins on a dot opens its panel.
        Program.Run("swipe 960 900 1900 900 10");

        // The swipe drags the map right, moving the camera left to its clamp: half the view width,
        // size × 16/9, inside the left map edge at -mapWidth / 2; being below -45 proves it moved.
        float left = size * 16f / 9f - cam.GetComponent<touchcount>().mapWidth / 2f;
        Assert.Equal(left, cam.position.x, 3);
        Assert.True(left < -45f);

        // A zoom lasts at most 1.6 s.
        Program.Press("MainCamera/Canvas/Zoom/Button_Dezoom");
        // 1.7 s outlasts the zoom; the dezoom ends near size 27 around (0, -1.5), the zoom back
        // near size 6 on the hen's marker.
        Engine.RunSeconds(1.7f);
        Assert.InRange(camera.orthographicSize, 26.8f, 27.2f);
        Assert.InRange(Vector2.Distance(cam.position, new Vector2(0f, -1.5f)), 0f, 0.5f);

        Program.Press("MainCamera/Canvas/Button_Zoom");
        Engine.RunSeconds(1.7f);
        Assert.InRange(camera.orthographicSize, 6f, 6.3f);
        Assert.InRange(Vector2.Distance(cam.position, Program.Find("img_poule").transform.position), 0f, 0.5f);
        Assert.Contains("sound: MainCamera plays zoom_out", lines);
        Assert.Contains("sound: MainCamera plays zoom_in", lines);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_reached_dot_opens_its_panel_and_play_loads_the_level()
    {
        // Level 2's first run counts its checkpoints and hammers (none) for the panel.
        Play("level 2");
        PlayerPrefs.SetInt("First_Hand_Event", 1);
        PlayerPrefs.SetString("first_zoom", "FALSE");
        PlayerPrefs.SetString("language", "english");
        // map_lvl 3 with nameOfLevel at level 1 and isEffect TRUE sets up the arrival walk; after
        // it isEffect is FALSE and the marker and camera sit at x -25.
        PlayerPrefs.SetInt("map_lvl", 3);
        PlayerPrefs.SetString("isEffect", "TRUE");
        PlayerPrefs.SetString("nameOfLevel", "level 1");
        PlayerPrefs.SetString("currentLvl", "level 1");
        PlayerPrefs.SetString("level 1save", "ACTIVE");
        PlayerPrefs.SetString("key", "TRUE");
        // These keys feed the panel: 7 of 10 coins, two rubies, the first star and a record of 1,
        // 5 and 42 shown as 01:05:42.
        PlayerPrefs.SetInt("level 2coins_max_get", 7);
        PlayerPrefs.SetInt("level 2max_coins", 10);
        PlayerPrefs.SetInt("level 2rubis_max_get", 2);
        PlayerPrefs.SetInt("etoile1level 2", 1);
        PlayerPrefs.SetInt("level 2Recordminute", 1);
        PlayerPrefs.SetFloat("level 2Recordcentieme", 5f);
        PlayerPrefs.SetFloat("level 2Recordmillieme", 42f);
        Scenes.Open(Scenes.WorldMap);

        // The arrival walk: from level 1 to the newly reached level 3, once.
        Engine.RunSeconds(2.2f);
        Assert.Equal(new Vector3(-25f, -31.3f, 1f), Program.Find("img_poule").transform.position);
        Assert.Equal(new Vector3(-25f, -31.3f, 0f), Program.Find("MainCamera").transform.position);
        Assert.Equal("FALSE", PlayerPrefs.GetString("isEffect"));
        // Dot 2 is finished, dot 3, the one reached, has no sprite, and dot 4 lies beyond map_lvl
        // and is off.
        Assert.Equal("bouton_end", Program.Find("2").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Program.Find("3").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("bouton_off", Program.Find("4").GetComponent<SpriteRenderer>().sprite.name);

        Canvas panel = Program.Find("info_lvl").GetComponent<Canvas>();
        // Tapping a dot beyond map_lvl neither opens the panel nor changes nameOfLevel; a reached
        // dot does both.
        Tap("4");
        Assert.False(panel.enabled);
        Assert.Equal("level 1", PlayerPrefs.GetString("nameOfLevel"));

        Tap("2");
        Assert.True(panel.enabled);
        Assert.Equal("level 2", PlayerPrefs.GetString("nameOfLevel"));
        Assert.Equal("level 2", Program.Find("lvl_name").GetComponent<Text>().text);
        Assert.Equal("7/10", Program.Find("Coins").GetComponent<Text>().text);
        Assert.Equal("Best time: 01:05:42", Program.Find("best_time").GetComponent<Text>().text);
        Assert.Equal(1f, Program.Find("star1").GetComponent<Image>().color.a);
        Assert.Equal(0f, Program.Find("star2").GetComponent<Image>().color.a);
        Assert.Equal(Color.white, Program.Find("rubis2").GetComponent<Image>().color);
        Assert.Equal(Color.clear, Program.Find("rubis3").GetComponent<Image>().color);
        Assert.Equal(new[] { "0", "0" }, new[] { Program.Find("check_print").GetComponent<Text>().text, Program.Find("martache_print").GetComponent<Text>().text });
        Assert.Equal(Color.white, Program.Find("button_world/2/etoiles/etoile1").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.clear, Program.Find("button_world/2/etoiles/etoile2").GetComponent<SpriteRenderer>().color);

        // Play loads the level scene for level 2, turns level 1's saved run to DESACTIVE and sets
        // the key to FALSE.
        Program.Press("info_lvl/panel/play");
        Engine.Step();
        Assert.Equal(Scenes.Level, SceneManager.GetActiveScene().name);
        Assert.Equal("level 2", PlayerPrefs.GetString("currentLvl"));
        Assert.Equal("DESACTIVE", PlayerPrefs.GetString("level 1save"));
        Assert.Equal("FALSE", PlayerPrefs.GetString("key"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Reset_wipes_the_progress_only_once_confirmed_and_unlock_all_grants_every_power()
    {
        PlayerPrefs.SetInt("First_Hand_Event", 1);
        PlayerPrefs.SetInt("nb_jump", 12);
        PlayerPrefs.SetString("language", "english");
        PlayerPrefs.SetInt("map_lvl", 5);
        PlayerPrefs.SetString("nameOfLevel", "level 3");
        PlayerPrefs.SetString("level 3save", "ACTIVE");
        PlayerPrefs.SetInt("All_coins", 7);
        Scenes.Open(Scenes.WorldMap);
        GameObject window = Program.Find("PopupPanel/window");

        // Reset first asks in a popup; no closes it and leaves map_lvl and the saved run as they
        // were.
        Program.Press("Settings/reset");
        Assert.True(window.activeSelf);
        Program.Press("PopupPanel/window/no");
        Assert.False(window.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("map_lvl"));
        Assert.Equal("ACTIVE", PlayerPrefs.GetString("level 3save"));

        Program.Press("Settings/reset");
        // Yes reloads through instance_lvl; nb_jump and language survive, while All_coins goes to
        // 0, level 3's saved run and nameOfLevel are deleted and map_lvl goes back to 1.
        Program.Press("PopupPanel/window/yes");
        Engine.Step();
        Assert.Contains("scene: loading instance_lvl", lines);
        Assert.Equal(12, PlayerPrefs.GetInt("nb_jump"));
        Assert.Equal("english", PlayerPrefs.GetString("language"));
        Assert.Equal(0, PlayerPrefs.GetInt("All_coins"));
        Assert.False(PlayerPrefs.HasKey("level 3save"));
        Assert.False(PlayerPrefs.HasKey("nameOfLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("map_lvl"));

        // unlock_all sets the power keys, parachute and jetPack among them, to 1 and points
        // nameOfLevel at level 1.
        Program.Press("Settings/unlock_all");
        Assert.Equal(1, PlayerPrefs.GetInt("parachute"));
        Assert.Equal(1, PlayerPrefs.GetInt("jetPack"));
        Assert.Equal("level 1", PlayerPrefs.GetString("nameOfLevel"));
        Assert.Empty(Engine.Errors);
    }
}
