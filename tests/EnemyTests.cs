using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Resumes a level with the hen saved at (x, y): it hangs there through its intro, then drops
    /// (the enemies wait for it).
    /// </summary>
    static GameObject DropAt(string level, float x, float y)
    {
        PlayerPrefs.SetString("nameOfLevel", level);
        PlayerPrefs.SetString(level + "save", "ACTIVE");
        PlayerPrefs.SetString("lastLevel", level);
        PlayerPrefs.SetFloat(level + "player_x", x);
        PlayerPrefs.SetFloat(level + "player_y", y);
        Scenes.Open(Scenes.Level);
        return GameObject.Find("poule(Clone)");
    }

    /// <summary>Resumes a level with the hen against its right wall and lets it go: it stands there.</summary>
    static void StandAtTheEnd(string level = "level 21")
    {
        DropAt(level, 28.9f, -0.35f);
        Engine.RunSeconds(3f);
        Release();
        Release();
        Engine.RunSeconds(0.5f);
    }

    /// <summary>Runs frames until the line is reported (at most four seconds).</summary>
    bool Until(string line)
    {
        for (int i = 0; i < 240 && !lines.Contains(line); i++) Engine.Step();
        return lines.Contains(line);
    }

    static Vector3 At(string path) { return GameObject.Find(path).transform.position; }

    static Vector3[] Movers()
    {
        return new[] { At("guepe_editor(Clone)"), At("medusor(Clone)"), At("piranor2(Clone)"), At("fleche") };
    }

    [Fact]
    public void Enemies_and_hazards_move_on_their_own()
    {
        StandAtTheEnd();
        Vector3[] before = Movers();
        Engine.RunSeconds(5f);
        Vector3[] after = Movers();

        for (int i = 0; i < before.Length; i++) Assert.NotEqual(before[i], after[i]);
        Assert.Contains("sound: music plays enemy_lava", lines);
        Assert.Contains("animation: dropplet(Clone) plays droppletEnd", lines);

        // Level 20's bat roams from one target about its spawn point to the next.
        StandAtTheEnd("level 20");
        Engine.RunSeconds(3f);
        Vector3 bat = At("flymouse(Clone)");
        float far = 0f;
        for (int i = 0; i < 180; i++, Engine.Step()) far = Mathf.Max(far, Vector3.Distance(bat, At("flymouse(Clone)")));
        Assert.True(far > 0.3f, "bat moved " + far);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Touching_an_enemy_fire_or_lava_kills_with_its_sound_and_offers_retry_and_quit()
    {
        // From level 21's start, a jump under its piranha (at y 1.2, between x 11 and 15).
        GameObject poule = Play("level 21");
        Release();
        RunUntil(() => poule.transform.position.x > 11.7f, 5f);
        Program.Run("tap 960 540");
        Killed(poule, "death_enemy");
        foreach (float x in new[] { 9f, 17f })
            Killed(DropAt("level 22", x, 1f), "death_fire");
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The hen dies with this sound, and the game-over panel shows.</summary>
    void Killed(GameObject hen, string sound)
    {
        Assert.True(Until("sound: music plays " + sound), sound + " at " + hen.transform.position.x);
        Assert.True(hen.GetComponent<update_info>().death);
        Assert.True(GameObject.Find("Canvas/game_over").activeSelf);
        lines.Clear();
    }

    [Fact]
    public void A_stomp_kills_with_a_bounce_and_the_kill_stays_after_a_resume()
    {
        var stomps = new[] { ("robot(Clone)", 5f, 1f, "kill_enemy"), ("spider copie(Clone)", 10f, 3f, "kill_enemy"), ("flymouse(Clone)", 23f, 2.5f, "kill_enemy"), ("escargor_editor(Clone)", 16f, 1f, "escargor_death") };
        foreach (var (enemy, x, y, sound) in stomps)
        {
            lines.Clear();
            GameObject hen = DropAt("level 20", x, y);
            Assert.True(Until("sound: music plays " + sound), enemy);
            Engine.Run(3);
            Assert.True(hen.GetComponent<Rigidbody2D>().velocity.y > 0f, enemy);
            Assert.False(hen.GetComponent<update_info>().death);
            // What a checkpoint saves, once the intro is over.
            Release();
            GameObject.Find("Main Camera").GetComponent<SaveAndLoad>().Saves();
        }

        // The stomped snail comes back when its way-out clip ends (escargor_move.reset).
        escargor_move snail = GameObject.Find("escargor_editor(Clone)").GetComponent<escargor_move>();
        Assert.True(snail.my_death);
        Engine.RunSeconds(6.5f);
        Assert.Contains("animation: escargor_editor(Clone) plays Escargot_out", lines);
        Assert.False(snail.my_death);
        Assert.True(GameObject.Find("escargor_editor(Clone)/kill_play").GetComponent<BoxCollider2D>().enabled);

        Assert.Equal("5,-0.7:10,1.6:", PlayerPrefs.GetString("level 20monster:"));
        Assert.Equal(":23,0.6", PlayerPrefs.GetString("level 20flymouse:"));
        Assert.Null(GameObject.Find("robot(Clone)"));
        Assert.Null(GameObject.Find("spider copie(Clone)"));
        Assert.True(GameObject.Find("flymouse(Clone)").GetComponent<flymouse>().isDead);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void The_snail_shoots_its_balls_at_the_hen_from_its_clip()
    {
        DropAt("level 20", 19.5f, 0f);
        Engine.RunSeconds(3f);
        // Released towards the snail.
        Program.Run("swipe 1300 540 900 540");
        Assert.True(Until("sound: music plays escargor_shot"));
        Assert.Contains(GameObject.Find("escargor_editor(Clone)").GetComponent<escargor_move>().ball, b => b.is_moving);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Enemies_stand_still_while_the_game_is_paused()
    {
        StandAtTheEnd();
        Engine.RunSeconds(3f);

        Program.Press("Canvas/pause");
        Vector3[] paused = Movers();
        Engine.RunSeconds(2f);
        Assert.Equal(paused, Movers());

        Program.Press("Canvas/pause");
        Engine.RunSeconds(1f);
        Assert.NotEqual(paused, Movers());
        Assert.Empty(Engine.Errors);
    }
}
