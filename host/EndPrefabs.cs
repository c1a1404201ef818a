using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the level end shows and the shop sells: the ending screen "ending" (stars and cup, coins,
/// rubies, score, the run's and the best time, retry and back to the map), the cutscenes that
/// ending_player plays instead on levels 4, 29, 49, 69 and 100 ("Anim_lvlN", "Ending2"), and the
/// shop's buttons with the billing script IAPManager. Each is laid out from what its scripts look
/// up; the scripts do the rest.
/// </summary>
public static class EndPrefabs
{
    public static void Provide()
    {
        Resources.Provide("ending", Ending);
        foreach (int level in new[] { 4, 49, 69 })
            Resources.Provide("Anim_lvl" + level, () => Cutscene("Anim_lvl" + level));
        Resources.Provide("Anim_lvl29", Cutscene29);
        Resources.Provide("Ending2", Ending2);
    }

    static GameObject Picture(string name, GameObject parent)
    {
        return Make.Obj(name, parent).Has<Image>();
    }

    static GameObject Label(string name, GameObject parent)
    {
        return Make.Obj(name, parent).Has<Text>();
    }

    /// <summary>
    /// The ending screen. etoile_alum lights "etoile", "etoile2", "etoile3" and "coupe" when it
    /// awakes and has "text_cb" and "text_ma" count the bought checkpoints and the hammers; the
    /// rubies are named by their index; destroy_ending retries or goes back to the map.
    /// </summary>
    static GameObject Ending()
    {
        GameObject ending = Make.Obj("ending").Has<Canvas>();
        destroy_ending buttons = ending.AddComponent<destroy_ending>();
        Label("text_cb", ending).Has<touch_for_button>();
        Label("text_ma", ending).Has<touch_for_button>();
        foreach (string star in new[] { "etoile", "etoile2", "etoile3", "coupe" })
            Picture(star, ending).Has<etoile_alum>();
        Label("coins", ending).Has<end_coins>();
        for (int i = 1; i <= 6; i++) Picture(i.ToString(), ending).Has<rubis_aff>();
        Label("score_end", ending).Has<score_end>();
        Label("current_time", ending).Has<record_aff>();
        Label("best_time", ending).Has<time_record>();
        Picture("retry", ending).Button(buttons.retry_input);
        Picture("map", ending).Button(buttons.map_end);
        return ending;
    }

    /// <summary>
    /// A cutscene: its clip plays on its own and fires endingAnime.reactivate at its end (after
    /// these events), which removes it (obj is the cutscene itself) and shows the ending screen.
    /// </summary>
    static GameObject Cutscene(string name, float length = 6f, params (float, string)[] events)
    {
        AnimationClip clip = Make.Clip(name, length, false, events);
        clip.AddEvent(new AnimationEvent { time = length, functionName = "reactivate" });
        GameObject scene = Make.Obj(name).Has<Canvas>().Plays(clip);
        scene.With<AudioSource>(a => a.clip = Make.Clip(name));
        scene.With<endingAnime>(e => e.obj = scene);
        return scene;
    }

    /// <summary>
    /// Level 29's cutscene, whose clip's events start its sound and the two snails (each plays its
    /// "Escargot" state once enabled) before its end.
    /// </summary>
    static GameObject Cutscene29()
    {
        GameObject scene = Cutscene("Anim_lvl29", 8f, (0.5f, "play_sound"), (2f, "kill_escargor"), (4f, "kill_escargor"));
        Animator first = Make.Obj("escargor_1", scene).Has<Image>().With<Animator>(a => { a.enabled = false; a.AddState(Make.Clip("Escargot", 1f, false), "Escargot"); });
        Animator second = Make.Obj("escargor_2", scene).Has<Image>().With<Animator>(a => { a.enabled = false; a.AddState(Make.Clip("Escargot", 1f, false), "Escargot"); });
        scene.With<kill_escargor_lvl_29>(k => { k.escargor_1 = first; k.escargor_2 = second; });
        return scene;
    }

    /// <summary>The last level's cutscene: the sleeping king and the "to be continued" text.</summary>
    static GameObject Ending2()
    {
        GameObject scene = Cutscene("Ending2", 10f);
        Picture("king", scene).Scaled(0.00055f, 0.00055f).Has<king_sleeping>(k => k.delay = 30f);
        Label("to_be_continued", scene).Has<change_ending_text>();
        return scene;
    }

    /// <summary>
    /// The shop's buttons, in the level's shop panel: each buys its product through IAPManager
    /// (on a root object of its own, since it keeps itself across scenes). The hammer pack
    /// without end and the compass are owned once bought: LockInShop shows the lock "lock" and
    /// greys the item when its key is set.
    /// </summary>
    public static void Shop(GameObject shop)
    {
        IAPManager store = Make.Obj("IAPManager").With<IAPManager>();
        Item(shop, store, "Martache10", null);
        Item(shop, store, "Martache30", null);
        Item(shop, store, "MartacheInfinite", "goldMartache");
        Item(shop, store, "Compass", "compass");
        Picture("restore", shop).Button(store.RestorePurchase);
    }

    static void Item(GameObject shop, IAPManager store, string product, string owned)
    {
        GameObject fond = Picture(product, shop);
        fond.Button(() => store.BuyProductID(product));
        Image picture = Picture("object", fond).GetComponent<Image>();
        Text price = Label("price", fond).GetComponent<Text>();
        Text quantity = Label("quantity", fond).GetComponent<Text>();
        if (owned == null) return;
        Make.Obj("lock", fond).Has<Image>(i => i.enabled = false).With<LockInShop>(l =>
        {
            l.pref = owned;
            l.fond = fond.GetComponent<Image>();
            l.Object = picture;
            l.price = price;
            l.quantity = quantity;
        });
    }
}
