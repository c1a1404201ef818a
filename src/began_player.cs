/*
 * Runs the player's level-start intro and the checkpoint jump sequence. update_info.Update calls
 * began() every frame while its began flag is set. The first call blocks input and restores saved
 * visuals; every call pins the camera, advances began_anim one step and polls input. A touch count
 * of 1 or 2 ends the intro and clears update_info.began. While update_info.animate is set,
 * is_animation() drives martache_anim, which ends by setting update_info.stop and clearing
 * animate.
 */
using UnityEngine;

public class began_player : MonoBehaviour
{

    private GameObject      camera_var;
    public bool move;
    /// <summary>
    /// False until began() has done its one-time setup, and reset when the intro ends, so a later
    /// intro repeats that setup.
    /// </summary>
    private bool check;
    private GameObject starter;
    private GameObject face = null;
    /// <summary>
    /// Grey level of the face during fade-in, raised by 0.03 per began_anim call and clamped at 1.
    /// </summary>
    private float is_col    = 0.0f;
    /// <summary>
    /// True until the first began_anim call, which shrinks the face to 0.75 and removes gravity and
    /// mass.
    /// </summary>
    private bool petit      = true;
    public bool is_buy      = false;
    /// <summary>
    /// Seconds spent in the eye-blink phase once the face is back to full size.
    /// </summary>
    private float delay     = 0.0f;
    /// <summary>
    /// jump and little_move make the force and the clip in martache_anim happen only once per
    /// purchase.
    /// </summary>
    private bool jump       = false;
    private bool little_move= false;
    private Rigidbody2D rigid;
    public GameObject check_point = null;
    private bool go_anime   = false;
    public bool activate = false;
    private input touch;


    void Awake()
    {
        starter = GameObject.Find("backCamera");
        petit = true;
        delay  = 0.0f;
        is_col = 0.0f;
        rigid = GetComponent<Rigidbody2D>();
        touch = GetComponent<input>();

    }

    void martache_anim()
    {
        if (is_buy == true)
        {
            if (jump == false)
            {
                rigid.mass = 2;
                rigid.gravityScale = 3;

                if (transform.localScale.x > 0)
                {
                    rigid.AddForce(new Vector2(-120, 450));
                }
                else
                {
                    rigid.AddForce(new Vector2(120, 450));
                }
                jump = true;
                little_move = true;
            }
            if (little_move == true)
            {
                if (transform.localScale.x > 0)
                {
                    GetComponent<Animation>().Play("martache_active");
                }
                else
                {
                    GetComponent<Animation>().Play("martache_reverse");
                }
                go_anime = true;
                little_move = false;
            }
            if (activate == true)
            {
                GetComponent<stop_player>().eteindre_checkpoint();
                check_point.GetComponent<check_info>().choc.GetComponent<ParticleSystem>().Play();
                check_point.GetComponent<Animation>().Play("anim_check");
                activate = false;
            }
            // Runs once the clip has stopped. stop makes update_info send the next frames to
            // bloquer, and clearing is_buy lets another purchase replay the sequence.
            if (go_anime == true && GetComponent<Animation>().isPlaying == false)
            {
                GetComponent<update_info>().stop = true;
                GetComponent<update_info>().animate = false;
                is_buy = false;
                jump = false;
            }

        }
    }

    public void is_animation()
    {
        GetComponent<choice_update>().plateform_trigger(false);
        martache_anim();
    }

    bool began_anim()
    {
        // With no face yet, the intro counts as finished.
        if (face == null)
            return true;

        // Blink phase, reached after growth, in 0.5 s steps: the right eye opens, then closes, the
        // left opens, then both close. Past 2 s, the face scale, gravity 2 and mass 2 are restored
        // and main plays.
        if (face.transform.localScale.x >= 1 && petit == false)
        {
            delay += Time.deltaTime % 60;
            if (delay >= 0 && delay < 0.5f)
            {
                GetComponent<player_sprite>().activ_yeux_d();
            }
            else if (delay >= 0.5f && delay < 1.0f)
            {
                GetComponent<player_sprite>().desac_yeux_d();
            }
            else if (delay >= 1.0f && delay < 1.5f)
            {
                GetComponent<player_sprite>().activ_yeux_g();
            }
            else if (delay >= 1.5f && delay < 2.0f)
            {
                GetComponent<player_sprite>().desac_yeux_g();
                GetComponent<player_sprite>().desac_yeux_d();
            }
            else
            {
                face.transform.localScale = new Vector3(1, 1, 1);
                GetComponent<Rigidbody2D>().gravityScale = 2;
                GetComponent<Rigidbody2D>().mass = 2;
                GetComponent<Animation>().Play("main");
                return true;
            }
            return false;
        }

        if(petit == true)
        {
            face.transform.localScale = new Vector3(0.75f, 0.75f, 1);
            petit = false;
            GetComponent<Rigidbody2D>().gravityScale = 0;
            GetComponent<Rigidbody2D>().mass = 0;
        }
        face.GetComponent<SpriteRenderer>().color = new Color(is_col, is_col, is_col);
        // Fade and growth advance together. At 0.03 per call the fade reaches 1 after 34 calls,
        // while growth from 0.75 to 1 at 0.005 takes about 50, so main is shown before blinking
        // starts.
        is_col += 0.03f;

        if (is_col >= 1.0f)
        {
            GameObject.Find("main").GetComponent<SpriteRenderer>().enabled = true;
            is_col = 1.0f;
        }

        face.transform.localScale = new Vector3(face.transform.localScale.x + 0.005f, face.transform.localScale.y + 0.005f, 1);


        return false;
    }

    public void began()
    {
        GetComponent<choice_update>().plateform_trigger(false);
        // One-time setup on the first intro frame. Input is blocked, and for a level saved as
        // ACTIVE, main is shown early, plus the submarine look when Water is 1.
        if (check == false)
        {
            GetComponent<choice_update>().plateform_trigger(false);
            touch.stop = true;
            face = GetComponent<player_sprite>().face;
            if(PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel") + "save") == "ACTIVE")
            {
                touch.stop = true;
                GameObject.Find("main").GetComponent<SpriteRenderer>().enabled = true;
                if(PlayerPrefs.GetInt("Water") == 1)
                {
                    GetComponent<player_sprite>().sous_marin_visuel();
                }
            }
            GetComponent<player_sprite>().desactive_jet();
            if (camera_var == null)
            {
                camera_var = GameObject.Find("Main Camera");
            }
        }

        touch.general_input();
        touch.stop = true;
        // The camera is held at backCamera and stop forced true every frame until input ends the
        // intro.
        camera_var.transform.position = starter.transform.position;
        began_anim();
        GetComponent<moving>().choice_direction();
        check = true;
        // A touch count of 1 or 2 skips whatever stage the animation reached: face, physics and
        // movement are restored at once and both intro sprites are hidden.
        if (touch.number == 2 || touch.number == 1)
        {
            face.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
            face.transform.localScale = new Vector3(1, 1, 1);
            GetComponent<Rigidbody2D>().gravityScale = 2;
            GetComponent<Rigidbody2D>().mass = 2;
            move = true;
            touch.stop = false;
            GetComponent<Animation>().Stop("main");
            camera_var.GetComponent<camera>().began = true;
            GetComponent<desact_sprite>().on();
            GetComponent<player_sprite>().desactiv_bloquer();
            GameObject.Find("face").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("main").GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<update_info>().began = false;
            check = false;
            if (PlayerPrefs.GetInt("Water") == 1)
            {
                gameObject.GetComponent<sous_marin>().active_sous_marin();
            }


        }


    }

}
