/*
 * Tests how a run ends or picks up again: the hammer-bought checkpoint and the shop shown when
 * none are left, the timed checkpoint a watched ad opens, level 4's cutscene and level 40's finish
 * with its records. Purchase and ad outcomes are set beforehand through UnityPurchasing.StorePays
 * and Advertisement.NextResult. Effects are read back from PlayerPrefs, UI state, the recorded
 * lines and Social.Reports. Finish plays level 40 through to the ending screen, and one test calls
 * it twice to compare a slower run with the first.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndTests : GameTest
{

    static Vector3 At(string path) { return Program.Find(path).transform.position; }

    static bool Shown(string path) { return Program.Find(path).GetComponent<Image>().enabled; }

    [Fact]
    public void A_hammer_buys_the_checkpoint_none_left_opens_the_shop_and_a_later_start_resumes_there()
    {
        // With no hammers left, the first press of the hammer button opens the shop instead of
        // buying the checkpoint.
        PlayerPrefs.SetInt("nb_martache", 0);
        Play("level 1");
        // set_martache.Start writes goldMartache and compass at every level start (the author's
        // own line, kept): without them the hammers are counted and the shop's items not owned.
        PlayerPrefs.DeleteKey("goldMartache");
        PlayerPrefs.DeleteKey("compass");
        Release();
        Engine.RunSeconds(4f);
        Assert.True(Shown("martache") && Shown("AD") && Shown("quit"));
        // Two positions half a second apart must match, which shows the player is held at the
        // checkpoint rather than passing it.
        Vector3 stopped = At("poule(Clone)");
        Engine.RunSeconds(0.5f);
        Assert.True(stopped == At("poule(Clone)"));

        Program.Press("martache");
        Assert.True(Program.Find("Canvas/shop").activeSelf);
        // Until the store pays, the purchase stays unpaid and the count stays at 0; the compass
        // lock stays hidden because the compass is not owned yet.
        Program.Press("Canvas/shop/Martache10");
        Assert.Contains("purchase: Martache10 unpaid", lines);
        Assert.Equal(0, PlayerPrefs.GetInt("nb_martache"));
        Assert.False(Shown("Canvas/shop/Compass/lock"));

        // Once the store pays, the compass is owned: its lock shows, its image turns gray and its
        // button is disabled. Ten hammers then raise the count to 10.
        UnityPurchasing.StorePays = true;
        Program.Press("Canvas/shop/Compass");
        Assert.Equal(1, PlayerPrefs.GetInt("compass"));
        Assert.True(Shown("Canvas/shop/Compass/lock"));
        Assert.Equal(Color.gray, Program.Find("Canvas/shop/Compass").GetComponent<Image>().color);
        Assert.False(Program.Find("Canvas/shop/Compass").GetComponent<Button>().enabled);
        Program.Press("PopupPanel/window/ok");
        Program.Press("Canvas/shop/Martache10");
        Assert.Equal(10, PlayerPrefs.GetInt("nb_martache"));
        Assert.Equal("Thank you\nfor your purchase", Program.Find("PopupPanel/window/popup_text").GetComponent<Text>().text);
        Assert.Equal(Color.white, Program.Find("Canvas/shop/Martache10").GetComponent<Image>().color);
        Program.Press("PopupPanel/window/ok");
        Program.Press("Canvas/shop/close");

        // The purchase ran set_martache.Start again.
        PlayerPrefs.DeleteKey("goldMartache");
        // Now a hammer is spent, 10 to 9, and the checkpoint is saved in invariant culture as
        // "x,y:", such as "12.5,-0.35:" for (12.5, -0.35).
        Program.Press("martache");
        Vector3 check = At("checkpoint(Clone)");
        Assert.Equal(9, PlayerPrefs.GetInt("nb_martache"));
        Assert.Equal(check.x.ToString(CultureInfo.InvariantCulture) + "," + check.y.ToString(CultureInfo.InvariantCulture) + ":", PlayerPrefs.GetString("level 1checkpoint:"));
        Assert.Equal(1, PlayerPrefs.GetInt("All_checkpoint"));
        Assert.Contains("progress ACHIEVEMENT_ID_MARTACHED 100", Social.Reports);
        Assert.Equal("ACTIVE", PlayerPrefs.GetString("level 1save"));
        Assert.Equal(check.x, PlayerPrefs.GetFloat("level 1player_x"));

        Release();
        Engine.RunSeconds(1f);
        Assert.False(Shown("martache"));
        Assert.True(At("poule(Clone)").x > stopped.x + 1f);

        // The spikes past it: retry resumes the bought checkpoint, with the coins taken before it.
        Until(() => Program.Find("Canvas/game_over").activeSelf);
        Program.Press("Canvas/game_over/retry");
        Engine.Run(2);
        // The retry puts the player at the checkpoint's x with the 13 coins taken before it, and
        // none of those coins comes back under Level_Parent/Pieces.
        Assert.Equal(check.x, At("poule(Clone)").x);
        Assert.Equal(13, GameObject.Find("poule(Clone)").GetComponent<item_map>().coins);
        Assert.Empty(GameObject.Find("Level_Parent/Pieces").GetComponentsInChildren<getCoinsInGame>());

        Play("level 1");
        Engine.Step();
        Assert.Equal(check.x, At("poule(Clone)").x);
        Assert.True(Program.Find("checkpoint(Clone)").GetComponent<check_info>().buy);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_watched_ad_opens_the_checkpoint_for_three_and_a_half_minutes_and_a_resume_after_them_dies()
    {
        Play("level 1");
        Release();
        Engine.RunSeconds(4f);
        Text time = Program.Find("checkpoint(Clone)/Canvas_timer/panel/time").GetComponent<Text>();

        // A skipped ad saves no timer and keeps the countdown hidden; only a finished one starts
        // it.
        Advertisement.NextResult = ShowResult.Skipped;
        Program.Press("AD");
        Assert.False(PlayerPrefs.HasKey("level 1timer"));
        Assert.False(time.enabled);

        Advertisement.NextResult = ShowResult.Finished;
        DateTime now = DateTime.Now;
        Program.Press("AD");
        // Three and a half minutes are 210 s; the window of 209 to 211 leaves a second either way
        // for rounding and for the time the press takes.
        Assert.InRange((Convert.ToDateTime(PlayerPrefs.GetString("level 1timer")) - now).TotalSeconds, 209.0, 211.0);
        Assert.Equal(2, PlayerPrefs.GetInt("level 1checkpoint_type"));
        Assert.Equal("ACTIVE", PlayerPrefs.GetString("level 1save"));
        Assert.True(time.enabled);
        Assert.Matches("^03:(29|30)$", time.text);

        // The phone's clock goes past the end before the next start.
        PlayerPrefs.SetString("level 1timer", DateTime.Now.AddSeconds(-1).ToString());
        // DateTime.ToString and Convert.ToDateTime both use the current culture, so this string
        // reads back as the same second. With the end already past, the run reaches game over
        // within a second of the start.
        Play("level 1");
        Engine.RunSeconds(1f);
        Assert.True(Program.Find("Canvas/game_over").activeSelf);
        Assert.Contains("sound: music plays death_hit", lines);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Runs level 40 from its start door to the exit, waiting at the checkpoint, and swipes up there.</summary>
    static void Finish(float waitAtCheckpoint)
    {
        Release();
        Until(() => Shown("martache"));
        // The extra wait at the checkpoint lengthens the run, which is how the second level 40 run
        // comes out slower than the first.
        Engine.RunSeconds(waitAtCheckpoint);
        Release();
        SwipeUpAtTheExit();
        Until(() => GameObject.Find("ending(Clone)") != null);
    }

    static void Until(Func<bool> done)
    {
        // At most 900 steps, 15 s of game time, then done is checked once more.
        for (int i = 0; i < 900 && !done(); i++) Engine.Step();
        Assert.True(done());
    }

    static string RunTime(string level)
    {
        // Joins minute, centieme and millieme with colons, such as "0:12:34" for 0, 12 and 34.
        // With the level name plus "Record" it reads the best time the same way, so runs compare
        // as strings.
        return PlayerPrefs.GetInt(level + "minute") + ":" + PlayerPrefs.GetFloat(level + "centieme") + ":" + PlayerPrefs.GetFloat(level + "millieme");
    }

    [Fact]
    public void Level_4s_cutscene_gives_way_to_the_ending_screen_by_itself_and_retry_starts_the_level_anew()
    {
        // A run resumed past the locked door, a few steps from the exit.
        PlayerPrefs.SetString("level 4save", "ACTIVE");
        PlayerPrefs.SetFloat("level 4player_x", 12.3f);
        Play("level 4");
        Release();
        SwipeUpAtTheExit();
        Until(() => GameObject.Find("Anim_lvl4(Clone)") != null);
        Assert.Null(GameObject.Find("ending(Clone)"));

        Until(() => GameObject.Find("ending(Clone)") != null);
        Engine.Step();
        Assert.Null(GameObject.Find("Anim_lvl4(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("level 4 anim"));

        // Retry: the level as at its first entry, whose gear lowers the drawbridge again.
        Program.Press("ending(Clone)/retry");
        Engine.Run(2);
        Release();
        Until(() => GameObject.Find("pont_levis(Clone)").transform.eulerAngles.z == 0f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_swipe_up_at_the_exit_ends_the_level_keeps_the_bests_and_the_ending_screen_counts_once()
    {
        // An earlier run: a slower best time, 10 coins, no ruby.
        PlayerPrefs.SetInt("map_lvl", 40);
        // A seeded best of one minute, which the first run beats, so its three parts become the
        // record.
        PlayerPrefs.SetInt("level 40Recordminute", 1);
        PlayerPrefs.SetInt("level 40coins_max_get", 10);
        PlayerPrefs.SetInt("level 40rubis_max_get", 0);
        PlayerPrefs.SetInt("All_coins", 50);
        PlayerPrefs.SetInt("All_rubis", 25);
        PlayerPrefs.SetInt("All_etoile", 17);
        PlayerPrefs.SetInt("All_coupe", 2);
        Play("level 40");
        Finish(0f);

        string run = RunTime("level 40");
        Assert.Equal(run, RunTime("level 40Record"));
        // Each cast applies to its GetFloat before the product, so 0 minutes, 12 and 34 give 0 +
        // 12000 + 340 = 12340.
        long score = PlayerPrefs.GetInt("level 40minute") * 60000L + (long)PlayerPrefs.GetFloat("level 40centieme") * 1000L + (long)PlayerPrefs.GetFloat("level 40millieme") * 10L;
        Assert.Contains("score LEADERBOARD_ID_LEVEL_40 " + score, Social.Reports);
        // Totals grow by the gain over the level's earlier best, not by the whole run. Coins are
        // 13 against 10, so 3 are added to 50 for 53. Rubies are 6 against 0, so 6 are added to 25
        // for 31, which passes 30 for RUBIS_30.
        Assert.Equal(new[] { 53, 13, 31, 6 }, new[] { PlayerPrefs.GetInt("All_coins"), PlayerPrefs.GetInt("level 40coins_max_get"), PlayerPrefs.GetInt("All_rubis"), PlayerPrefs.GetInt("level 40rubis_max_get") });
        Assert.Contains("progress ACHIEVEMENT_ID_RUBIS_30 100", Social.Reports);
        Assert.Equal(41, PlayerPrefs.GetInt("map_lvl"));
        Assert.Equal("TRUE", PlayerPrefs.GetString("isEffect"));
        Assert.Equal("DESACTIVE", PlayerPrefs.GetString("level 40save"));
        Assert.False(PlayerPrefs.HasKey("level 40coins:") || PlayerPrefs.HasKey("level 40player_x"));
        Assert.False(Program.Find("Timer").transform.parent.GetComponent<Canvas>().enabled);

        // The ending screen: all coins and six rubies light the three stars and the cup.
        foreach (string star in new[] { "etoile", "etoile2", "etoile3", "coupe" })
            Assert.Equal(Color.white, Program.Find("ending(Clone)/" + star).GetComponent<Image>().color);
        Assert.Equal("ok", PlayerPrefs.GetString("etoile3level 40"));
        Assert.Equal("ok", PlayerPrefs.GetString("coupelevel 40"));
        // Three stars and the cup, first earned here, take All_etoile from 17 to 20 and All_coupe
        // from 2 to 3, each reaching its achievement's number.
        Assert.Equal(new[] { 20, 3 }, new[] { PlayerPrefs.GetInt("All_etoile"), PlayerPrefs.GetInt("All_coupe") });
        Assert.Contains("progress ACHIEVEMENT_ID_STAR_20 100", Social.Reports);
        Assert.Contains("progress ACHIEVEMENT_ID_CUP_3 100", Social.Reports);
        Engine.RunSeconds(3f);
        Assert.Equal("13/13", Program.Find("ending(Clone)/coins").GetComponent<Text>().text);
        Assert.True(Program.Find("ending(Clone)/6").GetComponent<Image>().color.a > 0.9f);

        // Retry, and a slower run: its time is shown, the best stays, nothing is counted twice.
        Program.Press("ending(Clone)/retry");
        Assert.True(GameObject.Find("Canvas").GetComponent<Canvas>().enabled);
        Finish(2f);
        Assert.NotEqual(run, RunTime("level 40"));
        Assert.Equal(run, RunTime("level 40Record"));
        // The slower run changes no total: the level's bests already hold 13 coins and 6 rubies,
        // and map_lvl stays at 41.
        Assert.Equal(new[] { 53, 31, 41, 20, 3 }, new[] { PlayerPrefs.GetInt("All_coins"), PlayerPrefs.GetInt("All_rubis"), PlayerPrefs.GetInt("map_lvl"), PlayerPrefs.GetInt("All_etoile"), PlayerPrefs.GetInt("All_coupe") });
        // The prefix pads the best's centieme with a single zero, so it holds only for zero
        // minutes and a one-digit value: 7 gives "best time 00:07:".
        Assert.StartsWith("best time 00:0" + (int)PlayerPrefs.GetFloat("level 40Recordcentieme") + ":", Program.Find("ending(Clone)/best_time").GetComponent<Text>().text);

        Program.Press("ending(Clone)/map");
        Engine.Step();
        Assert.Equal(Scenes.WorldMap, SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }
}
