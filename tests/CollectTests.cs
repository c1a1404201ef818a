/*
 * Drives levels frame by frame with Engine.Step and checks the outcome in scene objects, UI text
 * and images, PlayerPrefs and the recorded lines. Each test starts a level with Play, some after
 * seeding PlayerPrefs with an earlier run's values. Each one waits with Until, which fails at its
 * cap instead of hanging. Three tests Play the same level twice and compare what the second start
 * rebuilds, and every test ends with Engine.Errors empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectTests : GameTest
{

    /// <summary>Runs frames until the condition holds, for at most some seconds.</summary>
    static void Until(Func<bool> done, float seconds = 10f)
    {
        // The cap is seconds × 60 steps: 600 for the default 10 s and 120 for 2 s. done is checked
        // once more after the loop, so a condition met on the last step passes and one never met
        // fails here.
        for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Step();
        Assert.True(done());
    }

    static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

    static Image Image(string path) { return GameObject.Find(path).GetComponent<Image>(); }

    /// <summary>
    /// Found by name on each access, so after a second Play it returns whatever object then carries
    /// that name.
    /// </summary>
    static GameObject Poule { get { return GameObject.Find("poule(Clone)"); } }

    /// <summary>The needle's turn toward a point, as Compas_Behaviour aims it (degrees, 0-360).</summary>
    static float Aim(Vector3 target)
    {
        // Atan2 gives -180 to 180 degrees, and adding 720 keeps the operand positive before the
        // modulo. A target straight above gives 90 - 90 + 720 = 720, so 0. One to the right gives
        // 0 - 90 + 720 = 630, so 270.
        Vector3 d = target - Poule.transform.position;
        return (Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 90f + 720f) % 360f;
    }

    static bool Points(Vector3 target)
    {
        float z = GameObject.Find("Main Camera/Compas/Aiguille").transform.eulerAngles.z;
        // Shortest angle between needle and aim: z 355 and aim 3 give off 352, and min(352, 8) =
        // 8, under the 10 degree tolerance.
        float off = Mathf.Abs(z - Aim(target)) % 360f;
        return Mathf.Min(off, 360f - off) < 10f;
    }

    [Fact]
    public void Coins_a_ruby_and_a_hammer_are_counted_and_gone_after_a_save_and_a_resume()
    {
        Play("level 11");
        Release();
        Until(() => Image("Canvas/martache").enabled);

        item_map items = Poule.GetComponent<item_map>();
        Assert.Equal(new[] { 11, 1, 300 }, new[] { items.coins, items.piece, items.score });
        Assert.Equal(1, PlayerPrefs.GetInt("nb_martache"));
        Assert.Equal("4,-0.35:", PlayerPrefs.GetString("level 11martache:"));
        Assert.Equal("SCORE : 300", Text("Canvas/score"));
        Assert.Equal("11/11", Text("Canvas/piece_number"));
        Program.Press("Canvas/martache");

        // The same level again: one step in, nothing tagged coins, piece or maillet may be left,
        // and the counts must equal the first run's.
        Play("level 11");
        Engine.Step();
        foreach (string tag in new[] { "coins", "piece", "maillet" })
            Assert.Empty(GameObject.FindGameObjectsWithTag(tag));
        items = Poule.GetComponent<item_map>();
        Assert.Equal(new[] { 11, 1, 300 }, new[] { items.coins, items.piece, items.score });
        Assert.Equal("SCORE : 300", Text("Canvas/score"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_bulbs_raise_the_bridges_and_bring_the_key_which_opens_the_locked_door()
    {
        // Placed before the door without the key: it turns the player back.
        PlayerPrefs.SetString("level 12save", "ACTIVE");
        PlayerPrefs.SetFloat("level 12player_x", 14f);
        PlayerPrefs.SetFloat("level 12player_y", -0.35f);
        Play("level 12");
        Release();
        // A negative x scale means a flipped sprite, taken here as the player having turned back;
        // the door is still standing.
        Until(() => Poule.transform.localScale.x < 0f);
        Assert.NotNull(GameObject.Find("porte(Clone)"));

        PlayerPrefs.SetString("level 12save", "DESACTIVE");
        Play("level 12");
        Release();
        Animation bar2 = GameObject.Find("barre_2(Clone)/visu").GetComponent<Animation>();
        Animation bar4 = GameObject.Find("barre_4(Clone)/visu").GetComponent<Animation>();
        // At 5 of 15 bulbs only the second bar has played. Once the key appears, all 15 are lit,
        // the fourth bar has played and the score is 15 × 20 = 300.
        Until(() => Text("Canvas/nb_ampoule") == "5/15");
        Assert.Equal("anim_barre_2", bar2.lastPlayed);
        Assert.Null(bar4.lastPlayed);
        Until(() => GameObject.Find("key(Clone)") != null);
        Assert.Equal("15/15", Text("Canvas/nb_ampoule"));
        Assert.Equal(15 * 20, Poule.GetComponent<item_map>().score);
        Assert.Equal("anim_barre", bar4.lastPlayed);
        Assert.Equal(new Vector2(13f, -0.7f), (Vector2)GameObject.Find("Main Camera").transform.position);
        Assert.Equal(new Vector3(13f, -0.8f, 0f), GameObject.Find("key(Clone)").transform.position);

        Until(() => Image("Canvas/key_img").enabled);
        Until(() => GameObject.Find("porte(Clone)") == null);
        Until(() => Poule.transform.position.x > 16f);
        Assert.Contains("sound: music plays unlock_door", lines);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_gear_shows_and_lowers_the_drawbridge_which_a_resume_finds_down()
    {
        Play("level 4");
        Transform bridge = GameObject.Find("pont_levis(Clone)").transform;
        Transform cam = GameObject.Find("Main Camera").transform;
        ParticleSystem rain = GameObject.Find("Main Camera/Pluie_Poussiere/Rain_Particles").GetComponent<ParticleSystem>();
        AudioSource ambience = GameObject.Find("ambient").GetComponent<AudioSource>();
        Engine.Step();
        // The drawbridge starts at 270 degrees and the gear brings it to 0. With level 4levis set
        // to ACTIVE, the next start has it at 0 on its first frame.
        Assert.Equal(270f, bridge.eulerAngles.z);
        Release();

        Until(() => GameObject.Find("Main Camera").GetComponent<camera>().engrenage_ok);
        Assert.InRange(cam.position.x, bridge.position.x - 0.2f, bridge.position.x + 0.2f);
        Until(() => bridge.eulerAngles.z == 0f);
        Assert.Contains("sound: music plays mechanical_bridge", lines);
        Assert.False(rain.playing);
        Assert.InRange(ambience.volume, 0f, 0.95f);

        PlayerPrefs.SetString("level 4levis", "ACTIVE");
        Play("level 4");
        Engine.Step();
        Assert.Equal(0f, GameObject.Find("pont_levis(Clone)").transform.eulerAngles.z);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_touched_secret_block_fades_with_its_neighbours_and_they_come_back_once_the_player_left()
    {
        Play("level 13");
        Release();
        GameObject[] blocks = GameObject.FindGameObjectsWithTag("secret");
        Func<GameObject, float> alpha = b => b.GetComponent<SpriteRenderer>().color.a;
        // The block at x 10 lies apart from the touched group: only the other three fade to alpha
        // 0, while it stays at 1.
        GameObject far = Array.Find(blocks, b => b.transform.position.x == 10f);
        GameObject[] near = Array.FindAll(blocks, b => b != far);

        Until(() => Array.TrueForAll(near, b => alpha(b) == 0f));
        Assert.Equal(3, near.Length);
        Assert.Equal(1f, alpha(far));
        Assert.Contains("sound: music plays secret_disappear", lines);

        Until(() => Array.TrueForAll(near, b => alpha(b) == 1f && b.transform.localScale.x == 1f));
        Assert.True(Poule.transform.position.x > 6f);
        Assert.Contains("sound: music plays secret_appear", lines);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_compass_leads_to_the_nearest_unlit_bulb_then_to_the_altar()
    {
        PlayerPrefs.SetInt("compass", 1);
        Play("level 14");
        Vector3 bulb = new Vector3(2.8f, -0.4f, 0f), altar = GameObject.Find("AutelClef(Clone)").transform.position;
        // Before Release the needle must already aim at the unlit bulb at (2.8, -0.4) within 2 s,
        // or 120 steps. Once all five are lit it must turn to the altar.
        Until(() => Points(bulb), 2f);

        Release();
        Until(() => Text("Canvas/nb_ampoule") == "5/5");
        Until(() => Points(altar));
        Assert.True(GameObject.Find("Main Camera/Compas").GetComponent<SpriteRenderer>().enabled);
        Assert.Empty(Engine.Errors);
    }
}
