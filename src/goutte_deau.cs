/*
 * Animates a dripping drop. A countdown picks a random cycle of 3 to 6 s, and the end of that
 * cycle plays the forming frames and then lets the sprite fall. If the falling drop hits layer 10
 * or 12, a double-size splash plays and the drop returns to its start.
 */
using UnityEngine;

public class goutte_deau : MonoBehaviour {

    public Sprite first;
	public Sprite[] goutte;
    private int value;
    public float time;
    private bool active;
	private Vector3 position;
    private Vector3 pos;
	private SpriteRenderer visu;
	private bool destroy;
    private float reaparition;
	private const float scaling = 2f;

    // Use this for initialization
    void Awake () {
        position = transform.position;
        visu = GetComponent<SpriteRenderer>();
	}

    void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.layer == 10 || other.gameObject.layer == 12){
			if(visu.sprite == goutte[3]){
				destroy = true;
			}
		}
	}


    // Update is called once per frame
    void Update () {


		// deltaTime % 60 equals deltaTime for any frame shorter than 60 s.
		time -= Time.deltaTime % 60;
        if (time < 0f && !active)
        {
            // Integer Random.Range excludes its upper bound, giving 3, 4, 5 or 6.
            value = Random.Range(3, 7);
            time = value;
            active = true;
        }

        if (active && !destroy)
        {
            if ((visu.sprite == goutte[2] || visu.sprite == goutte[3]))
            {
                transform.Translate(0,-0.07f,0);
            }
            // Frames follow the remaining time. With time set to 4, nothing changes for 2.3 s;
            // then first and goutte[0] to goutte[3] play over 0.35 s, and goutte[3] stays while
            // the drop falls 0.07 units per frame.
            if (time < 1.7f)
            {
                if (time > 1.6f)
                {
                    visu.sprite = first;
                }
                else if (time > 1.55f)
                {
                    visu.sprite = goutte[0];
                }
                else if (time > 1.5f)
                {
                    visu.sprite = goutte[1];
                }
                else if (time > 1.45f)
                {
                    visu.sprite = goutte[2];
                }
                else if (time > 1.35f)
                {
                    visu.sprite = goutte[3];
                }

            }
        }
		else if(active && destroy)
		{
			visu.sprite = goutte[4];
			reaparition += Time.deltaTime % 60;
			transform.localScale = new Vector3(scaling, scaling, 1);
            // The checks run in order, so the latest threshold passed wins: frames 5 to 8 appear
            // from 0.05 s to 0.35 s, and everything resets at 0.45 s.
            if (reaparition > 0.05f)
            {
				visu.sprite = goutte[5];
            }
			if (reaparition > 0.15f)
            {
				visu.sprite = goutte[6];
            }
			if (reaparition > 0.25f)
            {
				visu.sprite = goutte[7];
            }
			if (reaparition > 0.35f)
            {
                visu.sprite = goutte[8];
            }
			if (reaparition > 0.45f)
            {
                transform.localScale = new Vector3(1, 1, 1);
                value = 0;
                transform.position = position;
                active = false;
                destroy = false;
				visu.sprite = null;
                reaparition = 0;
            }
		}
	}
}
