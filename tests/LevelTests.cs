/*
 * Opens real levels and checks what the scene builds from their data: piece positions, camera
 * bounds, HUD texts and the start door, hen, exit and altar of every map level. It also drives
 * runs through a fresh start, a resume from a checkpoint save, pause, death and the game-over
 * buttons, reading state from the hen's components and the save keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{

    /// <summary>
    /// Searches every transform under Level_Parent for the name at an x within 0.01 and returns the
    /// first match, or null; this tells apart same-named coins such as those at 3, 3.5 and 4.
    /// </summary>
    static GameObject Piece(string name, float x)
    {
        foreach (Transform t in GameObject.Find("Level_Parent").GetComponentsInChildren<Transform>())
            if (t.name == name && Mathf.Abs(t.position.x - x) < 0.01f) return t.gameObject;
        return null;
    }

    static Vector3 At(string path) { return GameObject.Find(path).transform.position; }

    /// <summary>
    /// Unity's == on Vector3 allows a difference of about 1e-5, so built positions with float
    /// rounding still match where Assert.Equal would compare exactly.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(expected == actual, "expected " + expected + ", got " + actual);
    }


    [Fact]
    public void Level_1_is_built_from_its_data()
    {
        Play("level 1");

        Near(new Vector3(4f, -0.7f, 0f), Piece("barre 1024(Clone)", 4f).transform.position);
        Near(new Vector3(5f, -0.35f, 0f), Piece("grosse_piece_face(Clone)", 5f).transform.position);
        camera level = GameObject.Find("Main Camera").GetComponent<camera>();
        Assert.Equal(new[] { -1.5f, 30f, -2.5f, 4f }, new[] { level.min_x, level.max_x, level.min_y, level.max_y });
        Near(new Vector3(1f, -0.05f, 0f), At("porte starter(Clone)"));
        Near(At("Main Camera"), At("backCamera"));
        // The expected x is min_x plus 2.5 widened by 16/9: -1.5 + 4.444 ≈ 2.944, compared to
        // three decimal places.
        Assert.Equal(-1.5f + 2.5f * 16f / 9f, At("Main Camera").x, 3);
        Assert.Contains("sound: realMusic plays garden (loop)", lines);
        Assert.Equal("level 1", GameObject.Find("level_name").GetComponent<Text>().text);
        Assert.Equal("0/5", GameObject.Find("nb_ampoule").GetComponent<Text>().text);
        // A second of play comes before the coin total is read from the save.
        Engine.RunSeconds(1f);
        Assert.Equal(13, PlayerPrefs.GetInt("level 1max_coins"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Each level of the data that the map's dots open: its start door, the hen, its exit, and the
    /// key altar that the compass (on at every level start) looks up.
    /// </summary>
    [Fact]
    public void Every_level_of_the_map_has_its_start_door_the_hen_and_its_exit()
    {
        // Each Play reopens the level scene, so the loop checks every level up to
        // WorldMapScene.Levels in turn.
        for (int level = 1; level <= WorldMapScene.Levels; level++)
        {
            Play("level " + level);
            Assert.Equal("level " + level, GameObject.Find("level_name").GetComponent<Text>().text);
            foreach (string piece in new[] { "porte starter(Clone)", "poule(Clone)", "porte_fin(Clone)", "AutelClef(Clone)" })
                Assert.True(GameObject.Find(piece) != null, "level " + level + " has no " + piece);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_fresh_start_waits_for_a_swipe_and_a_saved_run_resumes_where_it_was()
    {
        Play("level 1");
        GameObject poule = GameObject.Find("poule(Clone)");
        Near(new Vector3(1f, -0.35f, 0f), poule.transform.position);
        Engine.RunSeconds(1f);
        // began stays true through the intro until a swipe releases the hen; after it, the hen has
        // run past x 1.5 and the timer has moved.
        Assert.True(poule.GetComponent<update_info>().began);
        Release();
        Engine.RunSeconds(1f);
        Assert.False(poule.GetComponent<update_info>().began);
        Assert.True(poule.transform.position.x > 1.5f);
        Assert.NotEqual("00:00:00", GameObject.Find("Timer").GetComponent<Text>().text);

        // The run as a checkpoint saves it: where the player was, two coins taken, the time.
        PlayerPrefs.SetString("level 1save", "ACTIVE");
        PlayerPrefs.SetFloat("level 1player_x", 7.6f);
        PlayerPrefs.SetFloat("level 1player_y", -0.35f);
        // Taken coins are saved as x,y pairs joined by colons: the coins at x 3 and 4 are gone,
        // the one at 3.5 stays, and the count is 2.
        PlayerPrefs.SetString("level 1coins:", "3,-0.35:4,-0.35");
        PlayerPrefs.SetInt("level 1minute", 1);
        // The saved minute 1 and centieme 5 show in the timer as 01:05:00.
        PlayerPrefs.SetFloat("level 1centieme", 5f);
        Play("level 1");
        Engine.Step();

        poule = GameObject.Find("poule(Clone)");
        Near(new Vector3(7.6f, -0.35f, 0f), poule.transform.position);
        Assert.Null(Piece("piece pile(Clone)", 3f));
        Assert.NotNull(Piece("piece pile(Clone)", 3.5f));
        Assert.Null(Piece("piece pile(Clone)", 4f));
        Assert.Equal(2, poule.GetComponent<item_map>().coins);
        Assert.Equal("01:05:00", GameObject.Find("Timer").GetComponent<Text>().text);

        // Another level entered in between clears that saved run: level 1 starts at its door.
        Play("level 2");
        Play("level 1");
        Near(new Vector3(1f, -0.35f, 0f), GameObject.Find("poule(Clone)").transform.position);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Pause_stops_the_run_death_offers_retry_and_quit()
    {
        Play("level 2");
        Release();
        Engine.RunSeconds(0.3f);

        Program.Press("Canvas/pause");
        Vector3 poule = At("poule(Clone)"), robot = At("robot(Clone)");
        Engine.RunSeconds(1f);
        // With the pause on, time scale is 0 and neither the hen nor the robot moves; a second
        // press starts both again.
        Assert.Equal(0f, Time.timeScale);
        Near(poule, At("poule(Clone)"));
        Near(robot, At("robot(Clone)"));
        Program.Press("Canvas/pause");
        Engine.RunSeconds(0.3f);
        Assert.NotEqual(poule, At("poule(Clone)"));
        Assert.NotEqual(robot, At("robot(Clone)"));

        // Four more seconds of running end in death_hit with one coin taken; the game-over panel
        // shows and the hen's rotation is back to identity.
        Engine.RunSeconds(4f);
        Assert.Contains("sound: music plays death_hit", lines);
        Assert.True(GameObject.Find("Canvas/game_over").activeSelf);
        Assert.Equal(1, GameObject.Find("poule(Clone)").GetComponent<item_map>().coins);
        Assert.Equal(Quaternion.identity, GameObject.Find("poule(Clone)").transform.localRotation);

        // No checkpoint was bought: the level starts over from its door, the coin back in place.
        Program.Press("Canvas/game_over/retry");
        Engine.Run(2);
        Assert.Null(GameObject.Find("Canvas/game_over"));
        Near(new Vector3(1f, -0.35f, 0f), At("poule(Clone)"));
        Assert.Equal(0, GameObject.Find("poule(Clone)").GetComponent<item_map>().coins);
        Assert.NotNull(Piece("piece pile(Clone)", 2.5f));
        Assert.True(GameObject.Find("poule(Clone)").GetComponent<update_info>().began);

        Release();
        Engine.RunSeconds(5f);
        Program.Press("Canvas/game_over/menu");
        Engine.Step();
        Assert.Equal(Scenes.WorldMap, SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }
}
