using UnityEngine;
using static Make;

/// <summary>
/// The prefabs of the enemies and hazards (levels 20-22), loaded by name from the rows of
/// Resources/Parsed_Levels: spider, snail and its balls, wasp, piranha, jellyfish, bat, lava man
/// and its spawner, lava, crossbow with its arrows, flames, laser, plankton, drops, and the stops
/// that turn the flyers. Each is laid out from what its scripts look up (names, children by index,
/// fields, tags); the hurting parts carry the game's kill scripts (pick, death_no_stay, flamme,
/// death_no_trigger) and the stomp parts its stomp scripts.
/// </summary>
public static class EnemyPrefabs
{
    const int Player = PlayerPrefab.Layer;

    public static void Provide()
    {
        Resources.Provide("spider copie", Spider);
        Resources.Provide("escargor_editor", Snail);
        Resources.Provide("guepe_editor", Wasp);
        Resources.Provide("piranor2", Piranha);
        Resources.Provide("medusor", Jellyfish);
        Resources.Provide("flymouse", Bat);
        Resources.Provide("lavoman", LavaMan);
        Resources.Provide("instance_lavoman", () => Make.Obj("instance_lavoman").Has<instance_lavoman>());
        Resources.Provide("lave_B_6_6", Lava);
        Resources.Provide("lanceur_fleches", Crossbow);
        Resources.Provide("flamme", Flames);
        Resources.Provide("laser", Laser);
        Resources.Provide("plancton", Plankton);
        Resources.Provide("goutte_eau_editor", Drop);
        Resources.Provide("dropplet", Dropplet);
        Resources.Provide("stop haut", () => Stop("stop haut"));
        Resources.Provide("stop bas", () => Stop("stop bas"));
    }

    /// <summary>A body moved by its script, not by the physics.</summary>
    static GameObject Moved(this GameObject go)
    {
        return go.Has<Rigidbody2D>(r => { r.isKinematic = true; r.gravityScale = 0f; });
    }

    static Sprite Picture(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// A spider (tag "ennemi", so that a resume clears it before porte_began spawns the saved ones)
    /// hanging on its thread "fils": a player under it ("capteur") makes it drop until the ground
    /// sensor "sol" (under "killPlayer") touches, then it climbs back; "killPlayer" kills,
    /// "death_enimis" on its top is the stomp. Its body falls once stomped.
    /// </summary>
    static GameObject Spider()
    {
        GameObject spider = Sprite("spider copie").Tagged("ennemi");
        spider.With<Rigidbody2D>(r => r.gravityScale = 0f);
        GameObject fils = Sprite("fils", spider, true, 0f, 0.6f).Tagged("ennemi");
        GameObject capteur = Make.Obj("capteur", spider, 0f, -1.5f);
        capteur.Box(0.8f, 2.6f, true);
        GameObject piege = Make.Obj("killPlayer", spider);
        piege.Box(0.5f, 0.4f, true);
        piege.With<pick>();
        GameObject sol = Make.Obj("sol", piege, 0f, -0.25f);
        GameObject death = Make.Obj("death_enimis", spider, 0f, 0.3f);
        death.Box(0.5f, 0.2f, true);
        spider.With<araignee>(a =>
        {
            a.sol = sol.transform; a.is_my_limit = (1 << LevelPrefabs.Ground) | (1 << 12);
            a.fils = fils; a.capteur = capteur; a.piege = piege; a.death_ = death;
            a.first = Picture("araignee_1"); a.two = Picture("araignee_2");
        });
        return spider;
    }

    /// <summary>
    /// A snail walking between the stops (move_trap reads its root collider), its pivot at its
    /// feet: its shell "escargor_coquille", "kill_play" that kills, "Detector" that sees the player
    /// along walls and player layers, the stomp "hit", and five balls. Its Animator's states: the
    /// walk, the shots (looping: a ball each time, then a turn to the player), the death when
    /// stomped, and the way out, whose end revives it (escargor_move.reset).
    /// </summary>
    static GameObject Snail()
    {
        GameObject snail = Sprite("escargor_editor").Moved().Has<Animator>(a =>
        {
            a.AddState(Clip("escargor_iddle", 1f, true), "escargor_iddle");
            a.AddState(Clip("Escargot_shot", 1.2f, true, (0.6f, "shoot"), (1.2f, "change_direction")), "Escargot_shot");
            a.AddState(Clip("Escargor_shot_right", 1.2f, true, (0.6f, "shoot"), (1.2f, "change_direction")), "Escargor_shot_right");
            a.AddState(Clip("Escargot", 0.5f, false), "Escargot");
            a.AddState(Clip("Escargot_out", 1f, false, (1f, "reset")), "Escargot_out");
        });
        snail.Box(0.8f, 0.6f, true).offset = new Vector2(0f, 0.3f);
        Sprite("escargor_coquille", snail, true, 0.1f, 0.35f);
        GameObject kill = Make.Obj("kill_play", snail, 0f, 0.25f);
        kill.Box(0.7f, 0.5f, true);
        kill.With<death_no_stay>();
        Make.Obj("Detector", snail, 0f, 0.35f).With<escargor_detector>(d => d.mur = (1 << (int)MyLayers.MUR) | (1 << Player));
        GameObject hit = Make.Obj("hit", snail, 0f, 0.6f);
        hit.Box(0.6f, 0.2f, true);
        hit.With<Escargor_hit>(h => h.parent = snail);
        var balls = new balls[5];
        for (int i = 0; i < balls.Length; i++)
        {
            GameObject ball = Sprite("ball", snail, true, -0.3f, 0.3f).Moved();
            ball.With<CircleCollider2D>(c => { c.radius = 0.12f; c.isTrigger = true; c.enabled = false; });
            ball.With<death_no_stay>();
            balls[i] = ball.With<balls>();
        }
        snail.With<escargor_move>(e => e.ball = balls);
        return snail;
    }

    /// <summary>
    /// A wasp bobbing between "stop haut" and "stop bas": its hitbox (the root box, which
    /// guepe_move shapes for rest or attack) kills; the trigger "spot" that it leaves where it
    /// starts turns the attack on; its Animator is at child 0/0.
    /// </summary>
    static GameObject Wasp()
    {
        GameObject wasp = Sprite("guepe_editor").Moved();
        wasp.Box(0.85f, 0.35f, true);
        wasp.With<death_no_stay>();
        Make.Obj("anim", Make.Obj("corps", wasp)).Has<Animator>();
        GameObject spot = Engine.Template(() => Make.Obj("spot").Has<guepe_trigger>());
        spot.Box(3f, 3f, true);
        wasp.With<guepe_move>(g => g.spot = spot);
        return wasp;
    }

    /// <summary>
    /// A piranha (tag "send_player": the player hands itself over) patrolling between stops: its
    /// root box is the detection zone, "killPlay" kills, "exclamation", the light and the jaw show
    /// its state.
    /// </summary>
    static GameObject Piranha()
    {
        GameObject fish = Sprite("piranor2").Tagged("send_player").Moved().Has<chronoTimer>();
        BoxCollider2D zone = fish.Box(3f, 2f, true);
        GameObject kill = Make.Obj("killPlay", fish);
        BoxCollider2D killZone = kill.Box(0.6f, 0.4f, true);
        kill.With<death_no_stay>();
        GameObject exclamation = Sprite("exclamation", fish, false, 0f, 0.5f);
        GameObject light = Sprite("light", fish);
        GameObject jaw = Sprite("jaw", fish, true, 0.25f, -0.1f);
        fish.With<pirana>(p => { p.zone = zone; p.killZone = killZone; p.exclamation = exclamation; p.piraLight = light; p.jaw = jaw; });
        return fish;
    }

    /// <summary>
    /// A jellyfish (tag "send_player") rising to "stop haut" and sinking to "stop bas": its body
    /// kills; its second sprite flickers, its wheel turns and its bubbles rise.
    /// </summary>
    static GameObject Jellyfish()
    {
        GameObject jelly = Sprite("medusor").Tagged("send_player").Moved();
        jelly.Box(0.6f, 0.6f, true);
        jelly.With<death_no_stay>();
        GameObject two = Sprite("medusor_2", jelly, false);
        Sprite("roue", jelly, true, 0f, -0.3f).Has<wheelJelly>();
        Make.Obj("bulles", jelly, 0f, -0.3f).Has<ParticleSystem>().Has<bubbleParticle>();
        jelly.With<jellyFish>(j => j.medusorTwo = two.GetComponent<SpriteRenderer>());
        return jelly;
    }

    /// <summary>
    /// A bat (tag "flymouse") roaming around where it starts and chasing the player inside its
    /// box: child 0 "killPlayer" kills, child 1 "batDeath" on its top is the stomp, child 2 the
    /// particles of its death, children 3 and 4 its bounds (off once dead).
    /// </summary>
    static GameObject Bat()
    {
        GameObject bat = Sprite("flymouse").Tagged("flymouse").Moved().Has<Animation>();
        BoxCollider2D zone = bat.Box(4f, 3f, true);
        GameObject kill = Make.Obj("killPlayer", bat);
        kill.Box(0.5f, 0.3f, true);
        kill.With<pick>();
        GameObject stomp = Make.Obj("batDeath", bat, 0f, 0.3f);
        stomp.Box(0.5f, 0.3f, true);
        stomp.With<death_enemis>(d => d.parent = bat);
        Make.Obj("particules", bat).Has<ParticleSystem>().Off();
        CircleCollider2D limit = Make.Obj("limit", bat).With<CircleCollider2D>(c => { c.radius = 1.5f; c.isTrigger = true; });
        CircleCollider2D intern = Make.Obj("intern_limit", bat).With<CircleCollider2D>(c => { c.radius = 0.3f; c.isTrigger = true; });
        bat.With<flymouse>(f => { f.limitB = zone; f.limitBounds = limit; f.internLimitBounds = intern; });
        return bat;
    }

    /// <summary>A lava blob thrown up by its spawner: it burns the player (death reads its name).</summary>
    static GameObject LavaMan()
    {
        GameObject blob = Sprite("lavoman").Has<Rigidbody2D>();
        blob.With<CircleCollider2D>(c => { c.radius = 0.25f; c.isTrigger = true; });
        Make.Obj("CFX3_Hit_SmokePuff", blob).Has<ParticleSystem>();
        blob.With<lav_man>();
        return blob;
    }

    /// <summary>Lava: it burns the player (death reads its name).</summary>
    static GameObject Lava()
    {
        GameObject lava = Sprite("lave_B_6_6");
        lava.Box(1f, 0.6f, true).offset = new Vector2(0f, -0.3f);
        return lava;
    }

    /// <summary>
    /// A crossbow: its unnamed child (tag "send_player") fires one of its three arrows every 3.5 s;
    /// an arrow rests hidden and off until it flies, kills the player it meets and stops at a wall.
    /// </summary>
    static GameObject Crossbow()
    {
        GameObject bow = Sprite("lanceur_fleches");
        GameObject launcher = Make.Obj("", bow).Tagged("send_player");
        var arrows = new mouve_fleche[3];
        for (int i = 0; i < arrows.Length; i++)
        {
            GameObject arrow = Sprite("fleche", launcher).Moved();
            arrow.transform.localScale = new Vector3(0.01f, 0f, 0f);
            arrow.Box(0.5f, 0.1f, true).enabled = false;
            arrow.With<pick>();
            arrows[i] = arrow.With<mouve_fleche>();
        }
        launcher.With<move_fleche>(m => m.arrows = arrows);
        return bow;
    }

    /// <summary>
    /// Flames: a solid jet that burns the player on contact (flamme). Its looping clip rearms the
    /// sound at each start (reset) and calls son as the jet rises and falls: the gurgle sounds once
    /// a loop near the camera.
    /// </summary>
    static GameObject Flames()
    {
        GameObject flames = Sprite("flamme").Plays(Clip("flamme", 2f, true, (0f, "reset"), (0.2f, "son"), (1.2f, "son")));
        flames.Box(0.4f, 1f).offset = new Vector2(0f, 0.5f);
        flames.With<flamme>();
        return flames;
    }

    /// <summary>A laser beam: the player in it dies (death_no_trigger).</summary>
    static GameObject Laser()
    {
        GameObject laser = Sprite("laser");
        laser.Box(0.2f, 2f, true).offset = new Vector2(0f, 1f);
        laser.With<death_no_trigger>();
        return laser;
    }

    /// <summary>Plankton drifting where the player pushes it, with its light and a wall sensor.</summary>
    static GameObject Plankton()
    {
        GameObject plankton = Sprite("plancton").Has<Rigidbody2D>(r => r.gravityScale = 0f);
        plankton.With<CircleCollider2D>(c => { c.radius = 0.3f; c.isTrigger = true; });
        Make.Obj("Point light", plankton).Has<Light>();
        GameObject walls = Make.Obj("destroy", plankton);
        walls.Box(0.2f, 0.2f, true);
        walls.With<destroy_plancton>();
        plankton.With<Plancton>();
        return plankton;
    }

    /// <summary>A drip: it falls through its frames and splashes on the ground (goutte_deau).</summary>
    static GameObject Drop()
    {
        GameObject drop = Sprite("goutte_eau_editor").Moved();
        drop.Box(0.1f, 0.1f, true);
        var frames = new Sprite[9];
        for (int i = 0; i < frames.Length; i++) frames[i] = Picture("goutte_" + i);
        drop.With<goutte_deau>(g => { g.first = Picture("goutte"); g.goutte = frames; });
        return drop;
    }

    /// <summary>A falling drop that bursts on a wall or platform and starts again (dropplet).</summary>
    static GameObject Dropplet()
    {
        GameObject drop = Sprite("dropplet").Has<Rigidbody2D>().Has<Animation>();
        drop.Box(0.1f, 0.1f);
        drop.With<dropplet>();
        return drop;
    }

    /// <summary>A stop that turns the jellyfish and the wasp (limitTopAndBot reads its clone's name).</summary>
    static GameObject Stop(string name)
    {
        GameObject stop = Make.Obj(name);
        stop.Box(1f, 0.2f, true);
        stop.With<limitTopAndBot>();
        return stop;
    }
}
