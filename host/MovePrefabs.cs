using UnityEngine;
using static Make;

/// <summary>
/// The prefabs of the movement, water, pipe and power levels (levels 3 and 5-9), loaded by name
/// from the rows of Resources/Parsed_Levels: a pass-through platform, a bumper, the jetpack
/// station, water, the band under a water's surface that turns the player into a submarine, pipe
/// mouths and arrows, air streams, the power block, the tutorial canvases and the spot that shows
/// the enemies' tutorial. Each is laid out from what its scripts look up.
/// </summary>
public static class MovePrefabs
{
    public const int Platform = 12;

    public static void Provide()
    {
        Resources.Provide("plateforme", PassThrough);
        Resources.Provide("bumper", Bumper);
        Resources.Provide("JPtransformeur", JetpackStation);
        Resources.Provide("eau 6_6", Water);
        Resources.Provide("limitSub", SubmarineLimit);
        Resources.Provide("tube_entree_IN_O", () => PipeMouth("tube_entree_IN_O"));
        Resources.Provide("tube_entree_v", () => PipeMouth("tube_entree_v"));
        foreach (string way in new[] { "haut", "bas", "droite", "gauche" })
            foreach (string kind in new[] { "_o", "_v" })
            {
                string name = "tuyau_fleche_" + way + kind;
                Resources.Provide(name, () => PipeArrow(name));
            }
        Resources.Provide("flux_up", () => Stream("flux_up"));
        Resources.Provide("flux_down", () => Stream("flux_down"));
        Resources.Provide("bloc_pouvoir", PowerBlock);
        foreach (string tutorial in new[] { "descendre_canvas", "parachute_canvas", "bouee_canvas", "palme_canvas", "scaphandre_canvas", "saut_canvas", "sous_marin_canvas", "jetpack_canvas", "ampoule_canvas", "mob_canvas" })
        {
            string name = tutorial;
            Resources.Provide(name, () => Tutorial(name));
        }
        Resources.Provide("tuto_mob", MobTutorial);
    }

    /// <summary>
    /// A platform (tag "plateform", layer 12) that a jump passes up through and a swipe down with
    /// the power drops through; its top is at the piece's position. platcollision keeps it as the
    /// player's memo while the player stands on it.
    /// </summary>
    static GameObject PassThrough()
    {
        GameObject plat = Sprite("plateforme").Tagged("plateform").OnLayer(Platform);
        plat.Box(4f, 0.2f).offset = new Vector2(0f, -0.1f);
        plat.With<platcollision>();
        return plat;
    }

    /// <summary>
    /// A bumper: its pad "detectMono" (on the ground layer, so it can be stood on) launches the
    /// player that touches it and plays the bumper's Animation; the root's trigger (bumper, with its
    /// Animator) turns the player to face the bumper's side, its x scale.
    /// </summary>
    static GameObject Bumper()
    {
        GameObject bumper = Sprite("bumper").Has<Animation>().Has<Animator>().Has<bumper>();
        bumper.Box(0.9f, 0.4f, true).offset = new Vector2(0f, 0.15f);
        GameObject pad = Make.Obj("detectMono", bumper, 0f, 0.15f).OnLayer(LevelPrefabs.Ground);
        pad.Box(0.8f, 0.3f);
        pad.With<bumperAnim>();
        return bumper;
    }

    /// <summary>
    /// The jetpack station (tag "jet"): its tall trigger gives the jetpack to a player with the
    /// power, or takes it back; its Animation plays the hand-over (a clip of one second, while the
    /// player is drawn onto the station); anim_game_play_jet shows the
    /// finger hints "doight", "doight2", "input1" and "input2" while the player stands still.
    /// </summary>
    static GameObject JetpackStation()
    {
        // The hand-over clip lasts a second: the player is drawn onto the station meanwhile.
        GameObject station = Sprite("JPtransformeur").Tagged("jet").Has<Animation>(a => a.AddClip(new AnimationClip { length = 1f }, "activ_jet"));
        station.Box(1f, 3f, true);
        Sprite("doight", station, false, -0.3f, 1.5f);
        Sprite("doight2", station, false, 0.3f, 1.8f);
        Sprite("input1", station, false, -0.3f, 2.2f);
        Sprite("input2", station, false, 0.3f, 2.2f);
        station.With<commun_anim>();
        station.With<end_jet>();
        station.With<anim_game_play_jet>();
        station.With<jetpack>();
        return station;
    }

    /// <summary>
    /// Water (tag "eau", layer "Water", which the player's "mer" sensor finds): a trigger of one
    /// unit that the level's row scales to the pool's size.
    /// </summary>
    static GameObject Water()
    {
        GameObject water = Sprite("eau 6_6").Tagged("eau").OnLayer(LayerMask.NameToLayer("Water"));
        water.Box(1f, 1f, true);
        return water;
    }

    /// <summary>
    /// The band under the surface of a submarine water: the player who leaves it downward becomes a
    /// submarine, or dies without the power. A trigger of one unit that the row scales.
    /// </summary>
    static GameObject SubmarineLimit()
    {
        GameObject limit = Make.Obj("limitSub");
        limit.Box(1f, 1f, true);
        limit.With<limitSub>();
        return limit;
    }

    /// <summary>
    /// A pipe mouth: entree draws the player in and, for a mouth of the other orientation than the
    /// one it came in by ("_v" in the name: vertical), lets it out. Its x scale (-1: the pipe goes
    /// right, 1: left) or its turn gives the first way.
    /// </summary>
    static GameObject PipeMouth(string name)
    {
        GameObject mouth = Sprite(name);
        mouth.Box(0.6f, 0.6f, true);
        mouth.With<entree>();
        return mouth;
    }

    /// <summary>An arrow inside a pipe: info_tuyau turns the player in the pipe of its orientation.</summary>
    static GameObject PipeArrow(string name)
    {
        GameObject arrow = Sprite(name, null, false);
        arrow.Box(0.2f, 0.2f, true);
        arrow.With<info_tuyau>();
        return arrow;
    }

    /// <summary>An air stream: the player's elevator reads its name; a column of one by four units.</summary>
    static GameObject Stream(string name)
    {
        GameObject stream = Sprite(name).Has<ParticleSystem>();
        stream.Box(1f, 4f, true);
        return stream;
    }

    /// <summary>
    /// The power block: active_power and anim hold the player that touches it and draw it onto the
    /// block, where it waits for a swipe; its child "pouvoir" (instance_aff, the power's picture)
    /// grants the level's power and goes.
    /// </summary>
    static GameObject PowerBlock()
    {
        GameObject block = Sprite("bloc_pouvoir");
        block.Box(0.6f, 1f, true).offset = new Vector2(0f, 0.5f);
        block.With<active_power>();
        block.With<anim>();
        GameObject power = Sprite("pouvoir", block, true, 0f, 0.35f);
        power.Box(0.4f, 0.4f, true);
        power.With<instance_aff>();
        return block;
    }

    /// <summary>
    /// A tutorial canvas (of a power, of the bulbs, of the enemies): aff_tuto stops the game while
    /// it shows; "next" turns from the first page to the second, "ending" closes it (destroy_canvas).
    /// </summary>
    static GameObject Tutorial(string name)
    {
        GameObject canvas = Make.Obj(name).Has<Canvas>();
        aff_tuto tuto = canvas.With<aff_tuto>();
        tuto.first = Make.Obj("first", canvas).Has<UnityEngine.UI.Image>();
        tuto.second = Make.Obj("second", canvas).Has<UnityEngine.UI.Image>();
        tuto.next = Make.Obj("next", canvas).Has<UnityEngine.UI.Image>();
        tuto.next.Button(tuto.sup_two);
        tuto.ending = Make.Obj("ending", canvas).Has<UnityEngine.UI.Image>();
        tuto.ending.Button(canvas.With<destroy_canvas>().sup_canvas);
        return canvas;
    }

    /// <summary>The spot of level 3 where the enemies' tutorial shows once (tuto_mob).</summary>
    static GameObject MobTutorial()
    {
        GameObject spot = Make.Obj("tuto_mob");
        spot.Box(0.4f, 2f, true);
        spot.With<tuto_mob>();
        return spot;
    }
}
