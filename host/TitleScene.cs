using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The title scene: "Camera_1" with the first-launch defaults, the skip and tap handlers and the
/// level loader; the logo animation under it; the "Intro" animation with its sounds; the "Canvas"
/// with the skip button "cool", the "tap" button and its title image, and the "loading" canvas.
/// </summary>
public static class TitleScene
{
    public static void Build()
    {
        GameObject cam = Make.Obj("Camera_1").Tagged("MainCamera");
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.With<Camera>();
        cam.With<AudioSource>(a => { a.clip = Make.Clip("rain"); a.loop = true; a.playOnAwake = false; });
        cam.With<first_time>();
        delay_of delay = cam.With<delay_of>();
        tap_change tap = cam.With<tap_change>(t => t.tapsound = Make.Clip("tap"));
        cam.With<charg_my_lvl>();
        cam.With<SaveAndLoad>();

        // The logo's clip plays on its own and fires Launch_Intro at its end.
        GameObject logo = Make.Obj("Logo", Make.Obj("Animation", cam)).Plays(Make.Clip("logo", 2f, false, (2f, "Launch_Intro")));
        logo.With<AudioSource>(a => a.playOnAwake = false);
        logo.AddComponent<AudioSource>().playOnAwake = false;
        logo.With<first_time_intro>();

        // The intro's clip, the default state of its Animator (enabled by Launch_Intro), fires the
        // crickets, the spider, the thunder with startRain and the rain, the hen, the music, then
        // Intro_done: the title shows some 11 s after the start.
        GameObject intro = Make.Obj("Intro");
        intro.With<Animator>(a =>
        {
            a.enabled = false;
            a.AddState(Make.Clip("intro", 7f, false, (0.2f, "play_grillon"), (1.5f, "play_spider"), (3f, "play_thunder"),
                (3f, "startRain"), (3.2f, "play_rain"), (4.5f, "play_poule"), (5.5f, "play_music"), (7f, "Intro_done")), "intro");
        });
        intro.With<AudioSource>(a => a.playOnAwake = false);
        intro.AddComponent<AudioSource>().playOnAwake = false;
        intro.With<first_time_intro>(i => { i.grillons = Make.Clip("grillons"); i.spider = Make.Clip("spider"); i.poule = Make.Clip("poule"); i.thunder = Make.Clip("thunder"); i.rain = Make.Clip("rain"); i.music = Make.Clip("music"); });
        intro.With<rainStartScreen>();

        GameObject canvas = Make.Obj("Canvas").Has<Canvas>();
        GameObject cool = Make.Obj("cool", canvas).Has<Image>();
        cool.Button(delay.zap);
        GameObject tapButton = Make.Obj("tap", canvas).Has<Image>(i => i.enabled = false);
        tapButton.Button(tap.tap, false).onClick.AddListener(tap.playsound);
        GameObject title = Make.Obj("Ecran_Titre", tapButton);
        Make.Obj("tap_screen", title).Has<Image>();
        Make.Obj("Fade", title).Has<Image>(i => i.color = new Color(0f, 0f, 0f, 0f));
        Make.Obj("image_logo", canvas).Has<Image>();

        Make.Obj("loading").Has<Canvas>(c => c.enabled = false);
    }
}
