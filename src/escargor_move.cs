/*
 * Moves a snail enemy side to side, reverses it smoothly, flips it to face its motion and fires
 * pooled balls. move is the signed speed in units per second. Update applies it unless the snail
 * is dead or shooting, and change_movement eases it down and back up in the other direction.
 * escargor_detector calls start_shot, Escargor_hit sets my_death, and rotation_members and balls
 * read this state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class escargor_move : MonoBehaviour
{
    /// <summary>
    /// Guards change_movement so that only one reversal runs at a time.
    /// </summary>
    bool movings = false;
    /// <summary>
    /// Starts at -1, so the snail first moves left at 1 unit per second; after a reversal it
    /// settles between 0.6 and 0.65.
    /// </summary>
    float move = -1;
    const short i_yspeed = 6;
    const float move_speed = 0.6f;
    Transform poule;
    Transform t;
    update_info update;
    public bool mode;
    public bool death;
    public float first_posy;
    public float first_posx;
    Transform coquille;
    escargor_detector detector;
    public bool my_death = false;
    BoxCollider2D kill_play;
    bool shoting = false;
    /// <summary>
    /// Pool of five projectiles; the slots stay null until assigned in the inspector.
    /// </summary>
    public balls [] ball = new balls[5];

    // Use this for initialization
    void Start()
    {
        kill_play = transform.Find("kill_play").GetComponent<BoxCollider2D>();
        detector = transform.Find("Detector").GetComponent<escargor_detector>();
        coquille = transform.Find("escargor_coquille");
        first_posx = transform.position.x;
        first_posy = transform.position.y;
        t = transform;
    }
    public void back()
    {
        StartCoroutine(change_movement());
    }
    IEnumerator change_movement()
    {
        if (movings)
            yield break;
        movings = true;
        while (Mathf.Abs(move) > 0.05f)
        {
            // Shrinks by 1/12 each frame: going from 1 to 0.05 takes 35 frames.
            move -= move / 12;
            yield return 0;
        }
        // Snaps to ±0.01, keeping the sign, and then flips it, so the snail heads the other way
        // from a near stop.
        move = ((move > 0) ? (.01f) : (-.01f));
        move *= -1;
        while (Mathf.Abs(move) < move_speed)
        {
            // Grows by 1/12 each frame: from 0.01 it passes 0.6 after about 52 frames, and the
            // last step can overshoot to at most 0.65.
            move += move / 12;
            yield return 0;
        }
        movings = false;
    }
    /// <summary>
    /// Re-arms the snail after a death: it can move, shoot and hurt again.
    /// </summary>
    void reset()
    {
        my_death = false;
        kill_play.enabled = true;
    }
    /// <summary>
    /// Fires only the first idle ball, and nothing when all five are moving.
    /// </summary>
    void shoot()
    {
        foreach (balls element in this.ball)
        {
            if (!element.is_moving)
            {
                GameObject.Find("music").GetComponent<music>().escargor_shot();
                element.enabled = true;
                // dir is set only once the player exists; otherwise the ball keeps its previous
                // dir.
                if (poule)
                {
                    if (coquille.localScale.x < 0)
                    {
                        element.dir = transform.localScale.x < 0 ? -1 : 1;
                    }
                    else
                        element.dir = transform.localScale.x < 0 ? 1 : -1;
                }
                element.is_moving = true;
                break;
            }
        }

    }
    public void change_direction()
    {
        // Snapping move to ±0.01 lets back skip the slowdown loop and reverse at once. If a
        // reversal is already running, back exits and that run continues from the snapped value.
        if (t.localScale.x > 0)
        {
            if (coquille.localScale.x < 0 && move < 0)
            {
                move = ((move > 0) ? (.01f) : (-.01f));
                back();
            }
        }
        else
        {
            if (coquille.localScale.x < 0 && move > 0)
            {
                move = ((move > 0) ? (.01f) : (-.01f));
                back();
            }
        }
    }
    public void start_shot()
    {
        shoting = true;
    }
    public void stop_shot()
    {
        shoting = false;
    }
    public float getMove()
    {
        return this.move;
    }
    void Update()
    {
        //rendering_update is on the poule,so we wait untile she's been spawned
        if (!this.poule && GameObject.Find("poule(Clone)"))
            poule = GameObject.Find("poule(Clone)").transform;
        if (this.poule)
        {
            //if the poule has changed
            if (!this.update || this.update.transform != this.poule)
            {
                this.update = this.poule.GetComponent<update_info>();
            }
        }
        //we stop the script if one of those parameter is true
        if (this.poule != null)
        {
            if (this.update.paused || this.update.began || this.update.stop || this.update.death)
            {
                return ;
            }
        }
        // Shooting freezes the position, but the facing flip below still runs.
        if (!my_death && !shoting)
            this.t.position += new Vector3(this.move * Time.deltaTime, 0, 0);
        // Keeps the sign of the x scale opposite to the sign of move (moving right means negative
        // scale), and resets y and z scale to 1.
        if ((move > 0 && t.localScale.x > 0) || move < 0 && t.localScale.x < 0)
        {
            t.localScale = new Vector3(-t.localScale.x, 1, 1);
            if (!my_death)
                detector.anime.Play("escargor_iddle");
        }
    }
}
