/*
 * Keeps a lit object drifting near the spot where it started, pushes it about inside trigger
 * zones, and respawns it after it hits a wall or strays too far. Update waits until the
 * poule(Clone) object exists. Past 1 unit from initial_pos it steers back home; otherwise it damps
 * velocity. OnTriggerStay2D blends velocity toward a push away from the player or toward a random
 * idle drift. my_death shrinks the object, moves it home and regrows it, and its dying flag makes
 * calls that overlap a run return at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plancton : MonoBehaviour
{
    public float xspeed = 0;
    public float yspeed = -6;
    public bool force = false;
    /// <summary>
    /// Set for the whole of a my_death run; any my_death started meanwhile exits immediately.
    /// </summary>
    public bool dying = false;
    /// <summary>
    /// Captured in Start; serves as both the return target and the respawn point.
    /// </summary>
    public Vector3 initial_pos;
    /// <summary>
    /// Set by Initial_pos and cleared by stop once both velocity components drop under 0.05; while
    /// set, Update keeps damping even within 0.15 of home.
    /// </summary>
    private bool goto_init = false;
    /// <summary>
    /// Counts OnTriggerStay2D calls across every overlapped collider; each 400th call re-rolls the
    /// idle and vertical speeds.
    /// </summary>
    private int i = 0;

    private float speed;
    private float yspeed2;
    private float xspeed2;
    /// <summary>
    /// Both idle speeds start at 0, so until the first re-roll the idle target is zero velocity.
    /// </summary>
    private float iddle_speed_x;
    private float iddle_speed_y;

    // Use this for initialization
    private Transform t;
    void Start()
    {
        t = transform;
        initial_pos = transform.position;
        rgd = GetComponent<Rigidbody2D>();
        // May still be null here; Update keeps searching and does nothing else until it is found.
        poule = GameObject.Find("poule(Clone)");
        lights = t.Find("Point light").GetComponent<Light>();
    }

    Light lights;
    Rigidbody2D rgd;
    GameObject poule;
    // Update is called once per frame
    void Update()
    {
        if (!poule)
        {
            poule = GameObject.Find("poule(Clone)");
            return;
        }
        // Distance bands: over 1 steers home, between 0.15 and 1 damps, and 0.15 or less damps
        // only while goto_init is still set.
        if (Vector2.Distance(t.position, initial_pos) > 1)
            Initial_pos();
        else if (goto_init || Vector2.Distance(t.position, initial_pos) > 0.15f)
                stop();
        // Over 5 units away starts a respawn; this runs every frame while far, but the dying flag
        // lets only one run proceed.
        if (Vector2.Distance(t.position, initial_pos) > 5)
            StartCoroutine(my_death(6));
    }

    void stop()
    {
        if (rgd.velocity.x < 0.05f && rgd.velocity.y < 0.05f)
        {
            goto_init = false;
        }
        // A lerp factor of deltaTime × 3 removes about 5% of the velocity per frame at 60 fps.
        rgd.velocity = Vector2.Lerp(rgd.velocity , Vector2.zero , Time.deltaTime * 3);
    }

    void Initial_pos()
    {
        goto_init = true;
        // Speed falls as distance grows: 2 units away gives speed 1.5, so the target is (±2.25,
        // ±1.5) pointing toward home.
        speed = 3 / Vector2.Distance(t.position, initial_pos);
        xspeed2 = (t.position.x - initial_pos.x > 0) ? (-speed * 1.5f) : (speed * 1.5f);
        yspeed2 = (t.position.y - initial_pos.y < 0) ? (speed) : (-speed);
        // The velocity is blended toward the target rather than set, so it turns gradually.
        rgd.velocity = Vector3.Lerp(rgd.velocity, new Vector2(xspeed2, yspeed2), Time.deltaTime * 3);
    }


    /// <summary>
    /// speed sets how fast the object shrinks and its light fades; timer is the pause while it is
    /// invisible. Regrowth always uses rate 3 and stops at 0.99 x scale, not exactly 1.
    /// </summary>
    public IEnumerator my_death(int speed, float timer = 0.5f)
    {
        if (!this.t || dying)
            yield break;
        dying = true;
        while (this.t.localScale.x > 0.01f)
        {
            this.t.localScale = Vector3.Lerp(this.t.localScale, Vector3.zero, Time.deltaTime * speed);
            lights.intensity = Mathf.Lerp(lights.intensity, 0, Time.deltaTime * speed);
            yield return 0;
        }
        // The jump home happens while the scale is near zero, so it is not visible.
        this.transform.position = initial_pos;
        yield return new WaitForSeconds(timer);
        while (this.t.localScale.x < 0.99f)
        {
            this.t.localScale = Vector3.Lerp(this.t.localScale, Vector3.one, Time.deltaTime * 3);
            lights.intensity = Mathf.Lerp(lights.intensity, 1, Time.deltaTime * 3);
            yield return 0;
        }
        // Clears the stored push speeds; OnTriggerStay2D recomputes xspeed on the next overlap.
        xspeed = 0;
        yspeed = 0;
        dying = false;
        yield return null;
    }

    void OnTriggerEnter2D(Collider2D colid)
    {
        // Wall contact starts a respawn at shrink rate 6 with the default 0.5 s pause.
        if (colid.gameObject.layer == (int)MyLayers.MUR)
        {
            StartCoroutine(my_death(6));
        }
    }

    public void OnTriggerStay2D(Collider2D colid)
    {
        // Points away from the collider and grows as the two get closer: to its right at distance
        // 2 gives 1 / 2 × 13 = 6.5.
        xspeed = ((t.position.x > colid.transform.position.x) ? 1 : - 1) / Vector2.Distance(t.position, colid.transform.position) * 13;
        if ((i += 1) % 400 == 0)
        {
            iddle_speed_x = Random.Range(-1f, 1f);
            iddle_speed_y = Random.Range(-1f, 1f);
            // Vertical speed is never negative; it is capped at 4 when above the collider and at
            // 10 when below it.
            yspeed = Random.Range(0f, t.position.y > colid.transform.position.y ? 4f : 10f);
            i = 0;
        }
        // Only the player gets the push vector, blended at twice the rate; any other trigger gets
        // the slower idle drift.
        if (colid.name == "poule(Clone)")
            rgd.velocity = Vector2.Lerp(rgd.velocity, new Vector2(xspeed, yspeed), Time.deltaTime * 2);
        else
            rgd.velocity = Vector2.Lerp(rgd.velocity, new Vector2(iddle_speed_x, iddle_speed_y), Time.deltaTime);
    }

    /// <summary>
    /// Flips and halves only the velocity components heading toward the wall. For a wall to the
    /// right and below, (4, -2) becomes (-2, 1).
    /// </summary>
    public void go_back(Transform wall)
    {
        if (wall.position.x > t.position.x)
        {
            if (rgd.velocity.x > 0)
                rgd.velocity = new Vector2(-rgd.velocity.x / 2, rgd.velocity.y);
        }
        else if (rgd.velocity.x < 0)
            rgd.velocity = new Vector2(-rgd.velocity.x / 2, rgd.velocity.y);
        if (wall.position.y > t.position.y)
        {
            if (rgd.velocity.y > 0)
                rgd.velocity = new Vector2(rgd.velocity.x, -rgd.velocity.y / 2);
        }
        else if (rgd.velocity.y < 0)
            rgd.velocity = new Vector2(rgd.velocity.x, -rgd.velocity.y / 2);
    }
}
