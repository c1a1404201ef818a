/*
 * Moves a pooled projectile sideways once is_moving is set, and returns it to its start spot under
 * its parent when it touches the wall or player layer. escargor_move.shoot enables it and sets dir
 * and is_moving. Update then detaches it and slides it at 5 units per second. Update does nothing
 * while the player's update_info reports paused, began, stop or death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class balls : MonoBehaviour {

    public bool is_moving = false;
    Vector2 init_pos;
    Transform t;
    Transform parent;
    CircleCollider2D circle;
    Transform poule;
    update_info update;
    /// <summary>
    /// Horizontal direction multiplier; 0 leaves the ball in place even while moving.
    /// </summary>
    public int dir = 0;

    const float speed = 5;
    const int mur = (int)MyLayers.MUR;
    const int player = (int)MyLayers.PLAYER;

    void Start ()
    {
        circle = GetComponent<CircleCollider2D>();
        t = transform;
        // A local position saved while still parented, so destroy can restore it after
        // reparenting.
        init_pos = t.localPosition;
        parent = transform.parent;
    }
	
	void Update ()
    {
        //rendering_update depend on the poule so we wait untile she's been spawned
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
        //we stop the script if one of this parameter is true
        if (this.poule != null)
        {
            // update is assigned only once the player is found, and this step relies on that
            // object carrying update_info.
            if (this.update.paused || this.update.began || this.update.stop || this.update.death)
            {
                return;
            }
        }
        if (is_moving)
        {
            if (!circle.enabled)
            {
                circle.enabled = true;
            }
            // Detaching lets the ball travel in world space, unaffected by the snail's movement or
            // flips.
            transform.SetParent(null);
            t.position += new Vector3(this.dir * speed * Time.deltaTime, 0, 0);
        }
        else
        {
            // When idle, the component switches itself off until shoot enables it again.
            this.enabled = false;
            circle.enabled = false;
        }
    }

    void OnTriggerEnter2D(Collider2D colid)
    {
        if (colid.gameObject.layer == mur || colid.gameObject.layer == player)
        {
            StartCoroutine(destroy());
        }
    }

    IEnumerator destroy()
    {
        yield return new WaitForSeconds(0.01f);
        // The ball is reparented before its local position is restored, because init_pos is
        // relative to that parent.
        transform.SetParent(this.parent);
        enabled = false;
        is_moving = false;
        circle.enabled = false;
        t.localPosition = init_pos;
    }
}
