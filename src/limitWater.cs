/*
 * Prints a message when poule(Clone) collides with a collider on the Water layer.
 */
using UnityEngine;

public class limitWater : MonoBehaviour {

	void onCollisonEnter(Collision2D col){
		if (col.gameObject.name == "poule(Clone)" && col.collider.gameObject.layer == LayerMask.NameToLayer("Water")) {
			print ("YES BUBU");
		}
	}
}
