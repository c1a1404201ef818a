using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene "Untitled": "Main Camera" (the level controller, its buttons, the level parser,
/// the save, the camera follow) with its children "Compas", "Pluie_Poussiere/Rain_Particles" and
/// "End_Level"; "backCamera"; "Level_Parent" (with send_elem) and "Level_Parent/Pieces" that the
/// level's pieces go under; the HUD "Canvas" with the game-over panel, the checkpoint menu, the shop and the pause
/// button; "PopupPanel"; the sound objects "music", "ambient" and "realMusic"; "endingAnimation";
/// the first-play tutorial "begin_canvas_new"; and the "loading" canvas. The level itself is built
/// from Resources/Parsed_Levels when camera awakes, and the start door spawns the player.
/// </summary>
public static class LevelScene
{
    /// <summary>Every clip field of a sound script gets a clip named after it, so that what plays can be read.</summary>
    static void Clips(MonoBehaviour sounds)
    {
        foreach (FieldInfo f in sounds.GetType().GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sounds, Make.Clip(f.Name.Replace("_clip", "")));
            else if (f.FieldType == typeof(AudioClip[]))
            {
                var clips = new AudioClip[6];
                for (int i = 0; i < clips.Length; i++) clips[i] = Make.Clip(f.Name + "_" + (i + 1));
                f.SetValue(sounds, clips);
            }
        }
    }

    static GameObject Picture(string name, GameObject parent, bool shown = true)
    {
        return Make.Obj(name, parent).Has<Image>(i => i.enabled = shown);
    }

    static GameObject Label(string name, GameObject parent, bool shown = true)
    {
        return Make.Obj(name, parent).Has<Text>(t => t.enabled = shown);
    }

    public static void Build()
    {
        GameObject cam = Make.Obj("Main Camera").Tagged("MainCamera");
        cam.transform.position = new Vector3(0f, 0f, -115f);
        GameObject back = Make.Obj("backCamera");
        back.With<Camera>(c => c.enabled = false);
        // send_elem counts the level's checkpoints and hammers once its pieces are placed.
        GameObject levelParent = Make.Obj("Level_Parent").Has<send_elem>();
        Make.Obj("Pieces", levelParent);

        // Children by index: time_record hides child 1 (the rain) on the ending screen.
        GameObject compas = Make.Obj("Compas", cam, -3.5f, 1.8f).Has<SpriteRenderer>(r => r.enabled = false);
        Make.Obj("Aiguille", compas).Has<SpriteRenderer>(r => r.enabled = false);
        GameObject onde = Engine.Template(() => Make.Obj("P_Onde").Has<ParticleSystem>());
        compas.With<Compas_Behaviour>(c => { c.enabled = false; c.Onde = onde; c.onde_color = new[] { new Color(1f, 0.92f, 0.016f, 1f), Color.red, Color.grey }; });
        GameObject rain = Make.Obj("Rain_Particles", Make.Obj("Pluie_Poussiere", cam)).Has<ParticleSystem>(p => { p.Play(); var e = p.emission; e.rateOverTime = 200f; });
        rain.With<Pluie>();
        Make.Obj("End_Level", cam).Has<Animator>(a => a.enabled = false);

        GameObject canvas = Make.Obj("Canvas").Has<Canvas>();
        Label("Timer", canvas).Has<timer>();
        Picture("key_img", canvas).Has<cley_ok>();
        Picture("life_bar", canvas, false);
        Picture("tete_life", canvas, false);
        Label("nb_martache", canvas).Has<set_martache>();
        Picture("spriteMartache", canvas).Has<goldMartacheSprite>(g => g.goldMartache = new Sprite { name = "goldMartache" });
        Make.Obj("jetFuel", canvas).Has<SpriteRenderer>(r => r.enabled = false);
        // The coins as "taken/all" (Get_Piece_Number); showNumberOfCoins is left out: it throws on every
        // frame without a player (after the level end, under a laser), so the HUD cannot have held it.
        Label("score", canvas).Has<score>();
        Label("piece_number", canvas).Has<Get_Piece_Number>();
        Label("nb_ampoule", canvas).Has<ampoule_print>();
        Label("level_name", canvas).Has<level_print>();

        // The checkpoint menu that stop_player shows and button.appuie_quit hides: found by name,
        // so its objects stay active with their images hidden. The hammer button acts on the
        // player prefab's stop_player, whose checkpoint and lock are shared by every instance.
        stop_player hammer = ((GameObject)Resources.Load("poule")).GetComponent<stop_player>();
        Picture("fond", canvas, false);
        Picture("martache", canvas, false).Button(hammer.active_effect);
        button buttons = cam.AddComponent<button>();
        Picture("quit", canvas, false).Button(buttons.appuie_quit);
        GameObject ad = Picture("AD", canvas, false);
        ad.Button(ad.With<unityADDING>().ShowAd);
        Label("text_check", canvas, false);

        GameObject shop = Picture("shop", canvas).Off();
        Picture("close", shop).Button(buttons.CloseShop);
        EndPrefabs.Shop(shop);

        GameObject panel = Picture("game_over", canvas).Off();
        camera level = cam.AddComponent<camera>();
        Picture("retry", panel).Button(level.reload_lvl);
        Picture("menu", panel).Button(level.Menu);
        Picture("pause", canvas).Tagged("pause_button").Button(buttons.appuie_pause);

        GameObject popup = Make.Obj("PopupPanel", canvas);
        GameObject window = Picture("window", popup).Off();
        PopupHandler handler = popup.With<PopupHandler>(p => p.window = window);
        handler.yes = Picture("yes", window);
        handler.yes.Button(handler.yes_button);
        handler.no = Picture("no", window);
        handler.no.Button(handler.close);
        handler.ok = Picture("ok", window);
        handler.ok.Button(handler.close);

        // The sounds follow the camera: crossbows and flames sound only within 5 units of "music".
        Clips(Make.Obj("music", cam).Has<AudioSource>(a => a.playOnAwake = false).With<music>());
        Clips(Make.Obj("ambient").Has<AudioSource>(a => a.playOnAwake = false).With<ambient>());
        Clips(Make.Obj("realMusic").Has<AudioSource>(a => { a.playOnAwake = false; a.loop = true; }).With<all_music>());
        Make.Obj("endingAnimation").Has<endingAnimation>(e => e.obj = new GameObject[0]);
        // The first-play tutorial: until "elementFirst" is saved, aff_tuto shows its pages (child 0)
        // and stops the game; "next" turns them, "ending" on the last one closes it.
        GameObject begin = Make.Obj("begin_canvas_new").Has<Canvas>();
        GameObject pages = Make.Obj("pages", begin).Off();
        aff_tuto tuto = begin.With<aff_tuto>();
        tuto.first = Picture("first", pages);
        tuto.second = Picture("second", pages);
        tuto.three = Picture("three", pages);
        tuto.next = Picture("next", pages);
        tuto.next.Button(tuto.sup_three);
        tuto.ending = Picture("ending", pages);
        tuto.ending.Button(tuto.sup_three).onClick.AddListener(begin.With<destroy_canvas>().sup_canvas);
        GameObject loading = Make.Obj("loading").Has<Canvas>(c => c.enabled = false).Has<Disable_Loading>();
        Picture("Load", loading);

        // The camera's scripts come last, once all they look up in their Awake is laid out:
        // camera builds the level from its data and sets the bounds that cameraBounding reads.
        cam.With<Camera>(c => c.orthographicSize = 2.5f);
        cam.With<AudioSource>(a => a.playOnAwake = false);
        level.panel = panel;
        buttons.shop = shop;
        cam.With<parsing_lvl>(p => p.backcamera = back);
        cam.With<SaveAndLoad>();
        cam.With<save_elem>();
        cam.With<frezze_move>();
        cam.With<init>();
        cam.With<cameraBounding>(c => { c.marging = new Vector2(1f, 0.5f); c.smoothing = new Vector2(6f, 6f); });
    }
}
