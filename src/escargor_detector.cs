/*
 * Watches either side of the snail for the player and starts it shooting. Start takes the parent's
 * escargor_move and Animator. Each unpaused frame it casts two 3-unit rays, right and left,
 * against the mur mask. If a ray hits a collider whose name contains "poule(" while the snail is
 * alive, it calls start_shot and plays a shot clip chosen by the ray's side and the sign of the
 * parent's x scale.
 */
using UnityEngine;

public class escargor_detector : MonoBehaviour
{
    Transform t;
    Vector2 init_pos;
    public Animator anime;
    Transform parent;
    const float distance = 3;
    RaycastHit2D hit;
    RaycastHit2D hit2;
    public LayerMask mur;
    escargor_move escargot;
    Transform poule;
    update_info update;

    void Start()
    {
        escargot = transform.parent.GetComponent<escargor_move>();
        parent = transform.parent;
        // Overwrites any inspector value with the parent's Animator; escargor_move also plays its
        // idle clip through this field.
        anime = transform.parent.GetComponent<Animator>();
        t = transform;
        init_pos = t.localPosition;
    }
    /// <summary>
    /// Restores the local position saved in Start.
    /// </summary>
    public void reset()
    {
        t.localPosition = init_pos;
    }
    void Update()
    {
        //renderer update is depending on the player, so we wait untile the player is spawned
        if (!this.poule && GameObject.Find("poule(Clone)"))
            poule = GameObject.Find("poule(Clone)").transform;
        //if the poule is certified
        if (this.poule)
        {
            //if the poule has changed
            if (!this.update || this.update.transform != this.poule)
            {
                this.update = this.poule.GetComponent<update_info>();
            }
        }
        //stop the script if one of these parameters is certified
        if (this.poule != null)
        {
            if (this.update.paused || this.update.began || this.update.stop || this.update.death)
            {
                return;
            }
        }
        // The player registers only if its layer is in the mur mask and nothing closer in that
        // mask lies on the ray.
        hit = Physics2D.Raycast(transform.position, Vector2.right, distance, mur);
        hit2 = Physics2D.Raycast(transform.position, -Vector2.right, distance, mur);
        // The my_death check keeps a dead snail from starting to shoot.
        if (hit.collider && hit.collider.name.Contains("poule(") && !escargot.my_death)
        {
            escargot.start_shot();
            // A right-ray hit with negative parent scale, or a left-ray hit with positive scale,
            // plays Escargot_shot; the other cases play the _right clip. If both rays hit in one
            // frame, the left ray's Play runs last.
            if (parent.localScale.x < 0)
                anime.Play("Escargot_shot");
            else
                anime.Play("Escargor_shot_right");
        }
        if (hit2.collider && hit2.collider.name.Contains("poule(") && !escargot.my_death)
        {
            escargot.start_shot();
            if (parent.localScale.x > 0)
                anime.Play("Escargot_shot");
            else
                anime.Play("Escargor_shot_right");
        }
    }
}
