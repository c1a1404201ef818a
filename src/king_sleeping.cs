/*
 * After a delay, moves the object up and right and grows it every frame. Once it is at least one
 * unit beyond its start on both axes, it snaps back to the start at a fixed small scale and
 * repeats.
 */
using UnityEngine;

public class king_sleeping : MonoBehaviour {
    Vector3 init_pos;
    Vector3 final_pos;
    Vector3 move = new Vector3(0.015f, 0.015f, 0);
    Vector3 scale = new Vector3(0.00003f,0.00003f,0);
    const float speed = 3f;
    /// <summary>
    /// Delay drops by deltaTime * 60 each frame, so a value of 60 lasts about one second.
    /// </summary>
    public float delay;
	// Use this for initialization
	void Start () {
        init_pos = transform.localPosition;
        final_pos = new Vector3(transform.localPosition.x + 1f, transform.localPosition.y + 1f, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
        if (delay <= 0)
        {
            // The step is not scaled by deltaTime; at 0.015 per frame, the one-unit distance takes
            // about 67 frames.
            transform.localPosition += move;
            if (transform.localPosition.x >= final_pos.x)
            {
                if (transform.localPosition.y >= final_pos.y)
                {
                    transform.localPosition = init_pos;
                    transform.localScale = new Vector3(0.00055f, 0.00055f, 0);
                }
            }
            transform.localScale += scale;
        }
        else
            delay -= Time.deltaTime * 60f;
	}
}
