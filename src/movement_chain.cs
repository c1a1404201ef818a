/*
 * Slides the object along local x by x_speed per frame, scaled to 60 fps, and resets it to its
 * start once it passes the limit. It freezes while the grandparent's escargor_move has my_death
 * set.
 */
using UnityEngine;

public class movement_chain : MonoBehaviour {
	public float max_x = 0.121f;
	public float x_speed = 0.01f;
	Vector2 init_pos;
	escargor_move parent;

	void Start()
	{
		init_pos = transform.localPosition;
		parent = transform.parent.parent.GetComponent<escargor_move>();
	}

	void Update () {
		if (parent && parent.my_death)
			return;
		if (Mathf.Abs(transform.localPosition.x) > Mathf.Abs(max_x + init_pos.x * Mathf.Sign(x_speed))) {
			transform.localPosition = init_pos;
		}
		else
			transform.localPosition += new Vector3(x_speed * Time.deltaTime * 60,0,0);
	}
}
