/*
 * Sets montepas on any collider named "piranor2(Clone)" that enters this trigger, matching by
 * object name.
 */
using UnityEngine;

public class limitPirana : MonoBehaviour {

	GameObject pirana;

	void OnTriggerEnter2D(Collider2D col){
		if (col.name == "piranor2(Clone)"){
			col.gameObject.GetComponent<pirana>().montepas = true;
		}
	}
}
