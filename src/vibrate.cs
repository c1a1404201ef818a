/*
 * Shakes this object and every make_vibrate entry around its start position. Each frame draws one
 * random x and one random y offset and eases each object toward its start plus those offsets on
 * the enabled axes. Axes that are off keep their current value.
 */
using UnityEngine;

public class vibrate : MonoBehaviour {

    // Use this for initialization
    public float max_x;
    public float min_x;
    public float speed;
    /// <summary>
    /// The start positions of make_vibrate, one each.
    /// </summary>
    private Vector2[] init_pos_other;
    Vector2 init_pos;
    public bool vibrate_x = true;
    public bool vibrate_y;
    public Transform[] make_vibrate;
    void Start ()
    {
        init_pos = transform.localPosition;
        // One start position per make_vibrate entry, matched by index in Vibrate.
        init_pos_other = new Vector2[make_vibrate.Length];
        for (int i = 0; i < make_vibrate.Length; i++)
        {
            init_pos_other[i] = make_vibrate[i].transform.localPosition;
        }
        init_pos = transform.localPosition;
    }
	float x_move, y_move;
	// Update is called once per frame
	void Update () {
        x_move = Random.Range(min_x, max_x);
        // y also uses the min_x to max_x range, and every object shares the same offsets within a
        // frame.
        y_move = Random.Range(min_x, max_x);
        Vibrate(transform, 0);
        int i = 0;
        if (make_vibrate.Length != 0)
            foreach (Transform obj in make_vibrate)
                Vibrate(obj, i++);
	}

    void Vibrate(Transform obj, int i)
    {
        Vector2 init_place;
        // The own transform, or an entry equal to it, uses init_pos instead of an array slot.
        if (obj == transform)
        {
            init_place = init_pos;
        }
        else
        {
            init_place = init_pos_other[i];
        }
        // At speed 10 and 60 fps the lerp factor is about 0.17, so each frame covers roughly a
        // sixth of the gap to the target.
        obj.localPosition = Vector2.Lerp(obj.localPosition, new Vector2(vibrate_x ? init_place.x + x_move : obj.localPosition.x,
                                                        vibrate_y ? init_place.y + y_move : obj.localPosition.y), Time.deltaTime * speed);
    }
}
