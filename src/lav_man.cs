/*
 * A lava enemy that is launched with an upward force of 300 when it spawns. It plays the lava
 * sound only when it spawns within 5 units of Main Camera, and it starts its smoke puff. It is
 * destroyed as soon as it falls below its starting height.
 */
using UnityEngine;

public class lav_man : MonoBehaviour {
    private float y;
    // Use this for initialization
    void Start()
    {
        y = this.transform.position.y;
        this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0f, 300.0f));
        if (Vector2.Distance(transform.position, GameObject.Find("Main Camera").transform.position) < 5.0f)
            GameObject.Find("music").GetComponent<music>().enemy_lava();

        ParticleSystem.EmissionModule emission = transform.Find("CFX3_Hit_SmokePuff").GetComponent<ParticleSystem>().emission;
        emission.enabled = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (y > this.transform.position.y)
            Destroy(this.gameObject);
    }
}
