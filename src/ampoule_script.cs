/*
 * Lights a lamp once when the player clone, or its child named subMarin or DetectorAmpoule, enters
 * it. A lamp still at sortingOrder -1 plays a sound, adds 20 to the score, bumps the lamp counter
 * and notifies its parent's active_new_visu. It then moves to sortingOrder 2, so later contacts
 * skip scoring.
 */
using UnityEngine;

public class ampoule_script : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "poule(Clone)") {
			if (gameObject.GetComponent<SpriteRenderer> ().sortingOrder == -1) {
				GameObject.Find ("music").GetComponent<music> ().ampoule_on ();
				other.GetComponent<item_map> ().score += 20;
				gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;
				other.gameObject.GetComponent<item_map> ().setAmpoule ();
				transform.parent.gameObject.GetComponent<active_new_visu> ().my_child_is_on ();
			}
			// This runs on every entry, lit or not, and sets the tutorial flag once the counter
			// reaches 5.
			if (other.gameObject.GetComponent<item_map>().getAmpoule() >= 5 && !(other.GetComponent<update_info>().GetTuto()))
				other.GetComponent<update_info>().SetTuto();
		}else if (other.name == "subMarin" || other.name == "DetectorAmpoule") {
			if (other.name == "subMarin")
				transform.parent.GetComponent<BoxCollider2D>().isTrigger = true;
			if (gameObject.GetComponent<SpriteRenderer>().sortingOrder == -1) {
				GameObject.Find ("music").GetComponent<music> ().ampoule_on ();
				// For these two children, item_map and update_info sit on the parent object, not
				// on the collider itself.
				other.transform.parent.GetComponent<item_map> ().score += 20;
				gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;
				other.transform.parent.gameObject.GetComponent<item_map> ().setAmpoule();
				transform.parent.gameObject.GetComponent<active_new_visu>().my_child_is_on();
			}
			if (other.transform.parent.gameObject.GetComponent<item_map>().getAmpoule() >= 5 && !(other.transform.parent.GetComponent<update_info>().GetTuto()))
				other.transform.parent.GetComponent<update_info>().SetTuto();
		}
	}
}
