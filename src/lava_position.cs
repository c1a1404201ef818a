/*
 * Scales the object by its distance on z: at z = -500 the scale is 2 on x and y.
 */
using UnityEngine;

public class lava_position : MonoBehaviour {

	void Start () {
		float tmp = Mathf.Abs(transform.position.z / 250);
		transform.localScale = new Vector3(tmp, tmp, 1);
	}
	
}
