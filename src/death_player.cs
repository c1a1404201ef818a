/*
 * Kills the chicken on contact, but only while it moves, then plays its death animation and
 * enables the camera's button.
 */
using UnityEngine;

public class death_player : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		// The name check comes first, so began_player is only fetched from the chicken.
		if (col.gameObject.name == "poule(Clone)" && col.gameObject.GetComponent<began_player> ().move == true) {//si poule entre et que elle bouge
			col.GetComponent<death> ().monster = true;
			col.gameObject.GetComponent<death> ().deathAnim ();
			GameObject.Find ("Main Camera").GetComponent<button>().active_button();
		}
	}
}
