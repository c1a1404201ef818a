/*
 * While touching a layer-10 collider and the grandparent's surlesol is true, it clears the
 * grandparent's minijp jetUtilisation flag.
 */
using UnityEngine;

public class reset_jump : MonoBehaviour {

	void OnTriggerStay2D(Collider2D obj){
		if (obj.gameObject.layer == 10 && transform.parent.parent.GetComponent<update_info> ().surlesol == true)
			transform.parent.parent.GetComponent<minijp> ().jetUtilisation = false;
	}
}
