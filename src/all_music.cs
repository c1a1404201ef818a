/*
 * Picks and plays background music for the current level when the scene starts, and can fade it
 * out on request. Start reads the Music mute setting and the level name from PlayerPrefs. getnbr
 * turns that name into a number, and each number range maps to one clip and volume through a play_
 * method. stop_music runs stopSound, which lowers the volume in fixed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class all_music : MonoBehaviour {

    public AudioClip garden;
    public AudioClip castle1_1;
    public AudioClip moat;
    public AudioClip lavaworld;
    public AudioClip ruche;
    public AudioClip castle2;
    public AudioClip castle1_2;
    public AudioClip castle1_3;

    private int lvl;

    // Use this for initialization
    private AudioSource audio_source;
    void Start () {
        audio_source = GetComponent<AudioSource>();
        // Any nonzero Music preference mutes the source, though the clip still plays.
        audio_source.mute = PlayerPrefs.GetInt("Music") != 0;
        lvl = this.getnbr(PlayerPrefs.GetString("nameOfLevel"));
        // Levels 1 to 4 and 85 to 94 share the garden clip. Any number outside the listed ranges,
        // 0 and 95 upward included, falls through to castle2.
        if ((lvl >= 1 && lvl <= 4) || (lvl >= 85 && lvl <= 94))
        {
            play_garden();
        }
        else if (lvl >= 5 && lvl <= 9)
        {
            play_castle1_1();
        }
        else if (lvl >= 10 && lvl <= 20)
        {
            play_castle1_2();
        }
        else if (lvl >= 21 && lvl <= 29)
        {
            play_castle1_3() ;
        }
        else if (lvl >= 30 && lvl <= 49)
        {
            play_moat();
        }
        else if (lvl >= 50 && lvl <= 69)
        {
            play_lavaworld();
        }
        else if (lvl >= 70 && lvl <= 84)
        {
            play_ruche();
        }
        else
        {
            play_castle2();
        }
    }

    private void play_castle2()
    {
        audio_source.volume = 0.012f;
        audio_source.clip = castle2;
        audio_source.Play();
    }

    private void play_ruche()
    {
        audio_source.volume = 0.07f;
        audio_source.clip = ruche;
        audio_source.Play();
    }

    private void play_lavaworld()
    {
        // Unlike the other clips, lavaworld keeps whatever volume the AudioSource already has.
        audio_source.clip = lavaworld;
        audio_source.Play();
    }

    private void play_moat()
    {
        audio_source.volume = 0.05f;
        audio_source.clip = moat;
        audio_source.Play();
    }

    private void play_castle1_1()
    {
        audio_source.volume = 0.025f;
        audio_source.clip = castle1_1;
        audio_source.Play();

    }

    private void play_castle1_2()
    {
        audio_source.volume = 0.03f;
        audio_source.clip = castle1_2;
        audio_source.Play();
    }

    private void play_castle1_3()
    {
        audio_source.volume = 0.03f;
        audio_source.clip = castle1_3;
        audio_source.Play();
    }

    private void play_garden()
    {
        audio_source.volume = 0.16f;
        audio_source.clip = garden;
        audio_source.Play();
    }

    /// <summary>
    /// Joins every digit in the string in order and skips all other characters: "Level 12" gives
    /// 12, "a1b2" also gives 12, and a string without digits gives 0.
    /// </summary>
    private int getnbr(string str)
    {
        int number = 0;
        for (int i = 0; i < str.Length; ++i)
        {
            if (str[i] >= '0' && str[i] <= '9')
            {
                // Subtracting 48, the character code of '0', turns the digit into its value: 12 ×
                // 10 + '3' - 48 = 123.
                number = number * 10 + str[i] - 48;
            }
        }
        return number;
    }

    public void stop_music()
    {
        // The step is one fifth of the current volume, so the fade takes about five steps.
        StartCoroutine(stopSound(audio_source.volume / 5));
    }

    public IEnumerator stopSound(float speed)
    {
        // Each step waits 0.1 s. A volume of 0.05 drops by 0.01 per step and reaches zero in about
        // 0.5 s.
        while (audio_source.volume > 0)
        {
            yield return new WaitForSeconds(0.1f);
            this.audio_source.volume -= speed;
            yield return 0;
        }
    }
}
