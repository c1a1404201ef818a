using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The world map "instance_lvl": "MainCamera" with the map's moves, the info panel's filler, the
/// level loader and the reset; the level dots "1" to "100" under "button_world", each with its
/// stars and cup "etoiles/etoile1" to "etoile3" and "etoiles/coupe"; the hen
/// "img_poule" with its body "corp (1)" and wheels; "sprite", the hen's first stop; the info panel
/// "info_lvl"; the zoom buttons and the first-time hand; the power icon and its panel; the popup;
/// the effects and the "loading" canvas.
/// </summary>
public static class WorldMapScene
{
    public const int Levels = 100;

    /// <summary>Where the dot of a level lies: ten to a row, the rows going back and forth upwards.</summary>
    public static Vector2 Dot(int level)
    {
        int row = (level - 1) / 10, col = (level - 1) % 10;
        return new Vector2(row % 2 == 0 ? -45f + 10f * col : 45f - 10f * col, -31.5f + 7f * row);
    }

    public static void Build()
    {
        // Created first so that its Start runs first, as the touch scripts below need it set.
        GameObject cam = Make.Obj("MainCamera").Tagged("MainCamera");
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.With<Camera>(c => c.orthographicSize = 7f);
        cam.With<AudioSource>(a => { a.clip = Make.Clip("holy"); a.playOnAwake = false; });
        touchcount touch = cam.With<touchcount>(t => { t.zoom_in = Make.Clip("zoom_in"); t.zoom_out = Make.Clip("zoom_out"); t.minZoom = 6f; t.mapWidth = 120f; t.mapHeight = 80f; });
        cam.With<found_lvl>();
        charg_my_lvl charg = cam.With<charg_my_lvl>();
        cam.With<SaveAndLoad>();
        cheat cheat = cam.With<cheat>();

        // The zoom buttons' canvas, hidden while the info panel is open. The hint hides "Zoom" until
        // level 1 is tapped; "Button_Zoom" stays, as the end of every zoom looks it up.
        GameObject buttons = Make.Obj("Canvas", cam).Has<Canvas>();
        Make.Obj("Button_Zoom", buttons).Has<Image>().Button(touch.Full_zoom);
        GameObject zoom = Make.Obj("Zoom", buttons).Has<button>();
        Make.Obj("Button_Dezoom", zoom).Has<Image>().Button(touch.Full_dezoom);
        GameObject hand = Make.Obj("Hand_Event", buttons).Has<Image>();
        Hand_Event handEvent = hand.With<Hand_Event>(h => { h.Zoom = zoom; h.hand = 0; });
        hand.Button(handEvent.First_event_done).onClick.AddListener(touch.Full_zoom);

        // The info panel: found_lvl fills the named parts; fond stops the map's moves while it shows.
        // It comes before the dots, so that GameObject.Find("coupe") finds its cup, not a dot's.
        GameObject info = Make.Obj("info_lvl").Has<Canvas>(c => c.enabled = false);
        GameObject panel = Make.Obj("panel", info).Has<Image>();
        Make.Obj("fond", panel).Has<Image>().Has<desactivate_touch>();
        foreach (string name in new[] { "lvl_name", "martache_print", "check_print", "best_time", "Coins" })
            Make.Obj(name, panel).Has<Text>().Has<touch_for_button>();
        foreach (string name in new[] { "star1", "star2", "star3", "rubis1", "rubis2", "rubis3", "rubis4", "rubis5", "rubis6", "coupe", "ImgCoin", "ImgCoin (1)" })
            Make.Obj(name, panel).Has<Image>().Has<touch_for_button>();
        Make.Obj("play", panel).Has<Image>().Button(charg.is_my_lvl);
        Canvas infoCanvas = info.GetComponent<Canvas>(), buttonsCanvas = buttons.GetComponent<Canvas>();
        Button close = Make.Obj("close", panel).Has<Image>().Button(() => infoCanvas.enabled = false);
        close.onClick.AddListener(() => buttonsCanvas.enabled = true);

        Make.Obj("6_world").Has<SpriteRenderer>();
        GameObject world = Make.Obj("button_world");
        Sprite off = new Sprite { name = "bouton_off" }, end = new Sprite { name = "bouton_end" };
        for (int level = 1; level <= Levels; level++)
        {
            Vector2 at = Dot(level);
            GameObject dot = Make.Obj(level.ToString(), world, at.x, at.y).Has<SpriteRenderer>();
            dot.Box(2f, 2f, true);
            dot.With<touch_pastille>(t => { t.bouton_off = off; t.bouton_end = end; });
            Make.Obj("number", dot).Has<Text>().Has<print_text>();
            // The level's stars and cup above its dot, each with its shadow, as print_etoile reads them.
            GameObject stars = Make.Obj("etoiles", dot, 0f, 1.2f);
            string[] names = { "etoile1", "etoile2", "etoile3", "coupe" };
            for (int i = 0; i < names.Length; i++)
                Make.Sprite("Shadow", Make.Sprite(names[i], stars, false, -0.9f + 0.6f * i).Has<print_etoile>());
        }

        // info places itself once the dots have set map_lvl, and before the hen's Start reads it.
        Make.Obj("sprite").Has<SpriteRenderer>().Has<info>(i => i.etoile = new Sprite { name = "etoile" });
        GameObject poule = Make.Obj("img_poule");
        poule.With<AudioSource>(a => { a.clip = Make.Clip("poule"); a.playOnAwake = false; });
        poule.With<move_img>();
        GameObject corp = Make.Obj("corp (1)", poule).Has<SpriteRenderer>().Has<Move_Poule_World_map>();
        GameObject roues = Make.Obj("roues", corp);
        Make.Obj("roue", roues, -0.3f, -0.4f).Has<SpriteRenderer>().Has<roue_rotation>(r => r.player = poule);
        Make.Obj("roue (1)", roues, 0.3f, -0.4f).Has<SpriteRenderer>().Has<roue_rotation>(r => r.player = poule);

        Make.Obj("Stars_effect").Has<ParticleSystem>();
        Make.Obj("S_Holy_s").Has<ParticleSystem>();

        // A power's icon on the map; its panel closes itself.
        Make.Obj("power", null, Dot(3).x, Dot(3).y + 3f).Has<SpriteRenderer>().Box(2f, 2f, true);
        GameObject powers = Make.Obj("Power_Canvas").Has<Canvas>();
        GameObject powerPanel = Make.Obj("power_panel", powers).Has<Image>().Has<desactivate>();
        Make.Obj("close", powerPanel).Has<Image>().Button(powerPanel.GetComponent<desactivate>().Desactivate);
        powerPanel.SetActive(false);
        Make.Obj("MapPower").Has<MapPowerInteraction>(m => m.panel = powerPanel);

        GameObject settings = Make.Obj("Settings").Has<Canvas>();
        Make.Obj("unlock_all", settings).Has<Image>().Button(cheat.click);
        Make.Obj("reset", settings).Has<Image>().Button(cheat.full_reset);

        GameObject popup = Make.Obj("PopupPanel").Has<Canvas>();
        GameObject window = Make.Obj("window", popup).Has<Image>();
        PopupHandler handler = popup.With<PopupHandler>(p => p.window = window);
        handler.yes = Make.Obj("yes", window).Has<Image>();
        handler.no = Make.Obj("no", window).Has<Image>();
        handler.ok = Make.Obj("ok", window).Has<Image>();
        handler.yes.Button(handler.yes_button);
        handler.no.Button(handler.close);
        handler.ok.Button(handler.close);
        window.SetActive(false);

        Make.Obj("loading").Has<Canvas>(c => c.enabled = false);
    }
}
