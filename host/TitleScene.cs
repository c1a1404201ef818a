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

        // The logo's clip fires Launch_Intro at its end.
        GameObject logo = Make.Obj("Logo", Make.Obj("Animation", cam));
        logo.With<AudioSource>(a => a.playOnAwake = false);
        logo.AddComponent<AudioSource>().playOnAwake = false;
        logo.With<first_time_intro>();

        // The intro's clip fires startRain, the play_* sounds, then Intro_done.
        GameObject intro = Make.Obj("Intro");
        intro.With<Animator>(a => a.enabled = false);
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
