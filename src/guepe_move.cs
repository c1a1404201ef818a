/*
 * Drives a wasp that moves vertically at speed move, turns toward the chicken, and switches
 * between a resting and an attack collider and animation. Start spawns the spot prefab, whose
 * guepe_trigger sets the public attack flag, and Update applies each change of that flag once.
 * Calling back() starts a coroutine that slows move toward zero, flips its sign and speeds it up
 * again, so the wasp reverses vertically. Update looks the chicken up by its clone name and does
 * nothing until its update_info reports a running game.
 */
using UnityEngine;
using System.Collections;

public class guepe_move : MonoBehaviour
{
    private bool last_attack;
    private float move = 1;
    private bool moving;
    private const short i_yspeed = 6;
    private const float move_speed = 2.2f;
    private float distance;
    private Transform t, poule;
    private update_info update;
    private music son;
    private Vector2 pause_offset = new Vector2(0.24f, 0.13f), pause_size = new Vector2(0.85f, 0.35f);
    private Vector2 attack_offset = new Vector2(0.30f, 0.25f), attack_size = new Vector2(0.38f, 0.69f);

    public bool attack;
    public Animator anim;
    public GameObject spot;
    private BoxCollider2D colid;

    void Start()
    {
        son = GameObject.Find("music").GetComponent<music>();
        anim = transform.GetChild(0).GetChild(0).GetComponent<Animator>();
        t = transform;
        // The spot is placed through parenting and then unparented, so it stays at the wasp's
        // starting point and does not follow its movement.
        GameObject copy = Instantiate(spot);
        copy.transform.SetParent(t);
        copy.transform.localPosition = Vector2.zero;
        copy.transform.SetParent(null);
        copy.GetComponent<guepe_trigger>().guepe = this;

        colid = GetComponent<BoxCollider2D>();
        // last_attack starts false, so if attack is already true here, Update still sends the
        // attack bool to the animator on its first running frame.
        colid.offset = attack ? attack_offset : pause_offset;
        colid.size = attack ? attack_size : pause_size;
    }

    public void back()
    {
        StartCoroutine(change_movement());
    }

    IEnumerator change_movement()
    {
        // A second back() during a reversal is ignored, so only one coroutine changes move at a
        // time.
        if (moving)
            yield break;

        moving = true;
        while(Mathf.Abs(move) > 0.05f)
        {
            // Each frame removes a twelfth, regardless of deltaTime: from the initial 1, it takes
            // 35 frames to drop below 0.05.
            move -= move / 12;
            yield return 0;
        }
        move *= -1;

        while(Mathf.Abs(move) < move_speed)
        {
            // Growing by a twelfth per frame, it takes about 48 frames to go from below 0.05 back
            // to 2.2.
            move += move / 12;
            yield return 0;
        }
        moving = false;
    }

    void Update()
    {
        if (poule == null && GameObject.Find("poule(Clone)") != null)
            poule = GameObject.Find("poule(Clone)").transform;
        
        if (update == null || update.transform != poule)
        {
            if (poule)
                update = poule.GetComponent<update_info>();
        }
        
        // While there is no chicken yet, or the game is paused, not started, stopped or over, the
        // wasp freezes.
        if (update == null || update.paused || update.began || update.stop || update.death)
            return;
        
        if(poule)
            distance = Vector2.Distance(transform.position, poule.position);
        
        t.position += new Vector3(0, move * Time.deltaTime, 0);
        
        // The wasp only mirrors when the chicken is more than one unit to one side, leaving a
        // two-unit band with no turning. Each mirror also shifts it half a unit in the matching
        // direction.
        if (poule)
            if (poule.transform.position.x > t.position.x + 1)
            {
                if (t.localScale.x > 0)
                {
                    t.localScale = new Vector3(-t.localScale.x, t.localScale.y, 1);
                    t.position += new Vector3(0.5f, 0, 0);
                }
            }
            else
            if (poule)
                if (poule.transform.position.x < t.position.x - 1)
                {
                    if (t.localScale.x < 0)
                    {
                        t.localScale = new Vector3(-t.localScale.x, t.localScale.y, 1);
                        t.position -= new Vector3(0.5f, 0, 0);
                    }
                }
        
        // The fly sound is requested every frame while the chicken is within 5 units.
        if(distance < 5)
            son.bee_fly();
        
        // Only changes are applied, so the collider and the animator are updated once per switch
        // rather than every frame.
        if(last_attack != attack)
        {
            colid.offset = attack ? attack_offset : pause_offset;
            colid.size = attack ? attack_size : pause_size;

            last_attack = attack;
            anim.SetBool("attack", attack);
        }
    }
}
