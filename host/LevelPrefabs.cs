using UnityEngine;
using static Make;
using UnityEngine.UI;

/// <summary>
/// The prefabs of a plain level, loaded by name from the rows of Resources/Parsed_Levels and by
/// the scripts: the doors, the key and its altar, floors and walls, coins, rubies, a bar of bulbs,
/// a checkpoint, spikes and a robot with the stops that turn it. Each is laid out from what its
/// scripts look up; any other name of the level data stays a blank placeholder.
/// </summary>
public static class LevelPrefabs
{
    public const int Ground = 10;

    public static void Provide()
    {
        Resources.Provide("poule", PlayerPrefab.Build);
        Resources.Provide("porte starter", DoorStart);
        Resources.Provide("porte", DoorLocked);
        Resources.Provide("porte_fin", DoorEnd);
        Resources.Provide("key", Key);
        Resources.Provide("AutelClef", Altar);
        Resources.Provide("barre 1024", () => Floor("barre 1024", 10.24f));
        Resources.Provide("mur", Wall);
        Resources.Provide("piece pile", () => Coin("piece pile"));
        Resources.Provide("grosse_piece_face", () => Coin("grosse_piece_face"));
        Resources.Provide("Rubis", Ruby);
        Resources.Provide("barre_2", () => BulbBar("barre_2", 5));
        Resources.Provide("checkpoint", Checkpoint);
        Resources.Provide("piclux", Spikes);
        Resources.Provide("robot", Robot);
        Resources.Provide("stop gauche", () => Stop("stop gauche"));
        Resources.Provide("stop droite", () => Stop("stop droite"));
    }

    /// <summary>An effect left where a pickup was taken; it goes after a second.</summary>
    static GameObject Effect(string name)
    {
        return Make.Obj(name).Has<ParticleSystem>().Has<Destroy_time>(d => d.timer = 1f);
    }

    /// <summary>The start door: porte_began spawns the player here and rebuilds the level on a retry.</summary>
    static GameObject DoorStart()
    {
        GameObject door = Sprite("porte starter");
        door.With<porte_began>(p => p.all_ampoule = new GameObject[0]);
        return door;
    }

    /// <summary>The locked door: key_door opens it with the key and turns the player back without it.</summary>
    static GameObject DoorLocked()
    {
        GameObject door = Sprite("porte");
        door.With<PolygonCollider2D>(c => c.points = new[] { new Vector2(-0.3f, -0.7f), new Vector2(0.3f, -0.7f), new Vector2(0.3f, 1.2f), new Vector2(-0.3f, 1.2f) });
        door.With<key_door>();
        return door;
    }

    /// <summary>The exit door (script porte) with its gauge "porte_vertical" that closes at the end.</summary>
    static GameObject DoorEnd()
    {
        GameObject door = Sprite("porte_fin");
        door.Box(0.6f, 1.2f, true).offset = new Vector2(0f, 0.2f);
        door.With<porte>();
        Make.Obj("porte_vertical", door, 0f, -0.15f).Has<Image>().Has<Animation>();
        return door;
    }

    static GameObject Key()
    {
        GameObject key = Sprite("key");
        key.Box(0.4f, 0.4f, true);
        key.With<key_objext>();
        return key;
    }

    /// <summary>The key altar, with the glow that frezze_move plays when the key appears.</summary>
    static GameObject Altar()
    {
        GameObject altar = Sprite("AutelClef");
        Make.Obj("S_Holy_hit_s", altar).Has<ParticleSystem>();
        return altar;
    }

    /// <summary>A floor on the ground layer: its top is at the piece's position.</summary>
    static GameObject Floor(string name, float width)
    {
        GameObject floor = Sprite(name).OnLayer(Ground);
        floor.Box(width, 0.4f).offset = new Vector2(0f, -0.2f);
        return floor;
    }

    static GameObject Wall()
    {
        GameObject wall = Sprite("mur").OnLayer((int)MyLayers.MUR).Tagged("mur");
        wall.Box(0.4f, 3f);
        return wall;
    }

    static GameObject Coin(string name)
    {
        GameObject coin = Sprite(name).Tagged("coins");
        coin.With<CircleCollider2D>(c => { c.radius = 0.15f; c.isTrigger = true; });
        GameObject effect = Effect("effet_piece");
        coin.With<getCoinsInGame>(g => g.Effect = effect);
        return coin;
    }

    static GameObject Ruby()
    {
        GameObject ruby = Sprite("Rubis").Tagged("piece");
        ruby.With<CircleCollider2D>(c => { c.radius = 0.15f; c.isTrigger = true; });
        GameObject effect = Effect("effet_rubis");
        ruby.With<piece_script>(p => p.Effect = effect);
        return ruby;
    }

    /// <summary>
    /// A floor bar with a row of unlit bulbs above it (tag "ampoule", sortingOrder -1); once all
    /// are lit, active_new_visu raises its bridge "visu" and plays "barre_star" ("barre_star_4" on
    /// the bar of ten).
    /// </summary>
    public static GameObject BulbBar(string name, int bulbs)
    {
        GameObject bar = Sprite(name).OnLayer(Ground);
        bar.Box(bulbs * 0.6f, 0.4f).offset = new Vector2(0f, -0.2f);
        GameObject visu = Sprite("visu", bar).Has<Animation>();
        Make.Obj(bulbs == 10 ? "barre_star_4" : "barre_star", bar).Has<ParticleSystem>();
        for (int i = 0; i < bulbs; i++)
        {
            GameObject bulb = Sprite("ampoule", bar, true, (i - (bulbs - 1) / 2f) * 0.6f, 0.3f).Tagged("ampoule");
            bulb.GetComponent<SpriteRenderer>().sortingOrder = -1;
            bulb.Box(0.3f, 0.3f, true);
            bulb.With<ampoule_script>();
        }
        bar.With<active_new_visu>(a => a.visu = visu);
        return bar;
    }

    /// <summary>
    /// A checkpoint (tag "check"), whose position is 0.75 above the floor so that the player resumes
    /// 0.4 under it: its lock "cadenas" (child 0), its lit sign "on" (child 1), the
    /// countdown "time" at child 2/0/0 that porte_began reaches by index (its canvas is not named
    /// "Canvas", the HUD that the scripts find by that name), and the shock "choc".
    /// Its clip "anim_check", when it is bought or resumed, sizes the shock (check_info.active_choc)
    /// and rings (check_info.ding).
    /// </summary>
    static GameObject Checkpoint()
    {
        AnimationClip lit = Make.Clip("anim_check", 1f, false, (0.4f, "ding"));
        lit.AddEvent(new AnimationEvent { time = 0.1f, functionName = "active_choc", floatParameter = 1.5f });
        GameObject check = Sprite("checkpoint").Tagged("check").Has<Animation>(a => a.AddClip(lit, "anim_check"));
        check.Box(0.6f, 1f, true).offset = new Vector2(0f, -0.25f);
        GameObject cadenas = Sprite("cadenas", check);
        GameObject on = Sprite("on", check, false);
        GameObject panel = Make.Obj("panel", Make.Obj("Canvas_timer", check).Has<Canvas>(), 0f, 0.5f);
        GameObject time = Make.Obj("time", panel).Has<Text>(t => t.enabled = false);
        time.With<pub_active>(p => { p.checkpoint = check; p.text = time.GetComponent<Text>(); });
        GameObject choc = Make.Obj("choc", check).Has<ParticleSystem>().Has<particule_scale>();
        check.With<check_info>(c => { c.cadenas = cadenas; c.on = on; c.time = time; c.choc = choc; });
        return check;
    }

    /// <summary>Spikes: pick kills the player on touch.</summary>
    static GameObject Spikes()
    {
        GameObject spikes = Sprite("piclux");
        spikes.Box(0.8f, 0.4f, true);
        spikes.With<pick>();
        return spikes;
    }

    /// <summary>
    /// A robot (tag "ennemi") walking between the stops: "killPlayer" on its sides kills the player,
    /// "robot_death" on its top is the stomp that kills it.
    /// </summary>
    static GameObject Robot()
    {
        GameObject robot = Sprite("robot").Tagged("ennemi");
        // Heavy (death_enemis_trigger): stomped, it is thrown up slower than the player bounces.
        robot.With<Rigidbody2D>(r => { r.isKinematic = true; r.gravityScale = 0f; r.mass = 2f; });
        robot.With<EdgeCollider2D>(e => e.points = new[] { new Vector2(-0.4f, 0.8f), new Vector2(0.4f, 0.8f) });
        GameObject kill = Make.Obj("killPlayer", robot, 0f, 0.35f);
        kill.Box(0.8f, 0.7f, true);
        kill.With<pick>();
        GameObject stomp = Make.Obj("robot_death", robot, 0f, 0.85f);
        stomp.Box(0.6f, 0.2f, true);
        stomp.With<death_enemis_trigger>(d => d.parent = robot);
        robot.With<robot>(r => r.kill_play = kill);
        return robot;
    }

    /// <summary>A stop that turns patrolling enemies back (move_trap reads its clone's name).</summary>
    static GameObject Stop(string name)
    {
        GameObject stop = Make.Obj(name);
        stop.Box(0.2f, 2f, true);
        stop.With<move_trap>();
        return stop;
    }
}
