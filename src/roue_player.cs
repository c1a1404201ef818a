/*
 * Handles the player stomping an enemy through a trigger whose collider is named "death_enimis".
 * It plays the kill sound and particles and bounces the player. It then appends the enemy's
 * starting position to item_map.pos_monster in the "x,y:" form that destroy_send parses. Finally
 * it strips the spider's parts so it falls away. pos_robot and pos_flymouse build the same string
 * for other enemy types.
 */
using UnityEngine;
using System.Globalization;

public class roue_player : MonoBehaviour {
	public GameObject player;

	/// <summary>
	/// Invariant culture keeps dot decimals, so first_posx 2.5 and first_posy -1 append "2.5,-1:".
	/// </summary>
	public void pos_ennemis(GameObject players, GameObject parent){
		item_map mp = players.GetComponent<item_map> ();
		mp.pos_monster += parent.GetComponent<araignee> ().first_posx.ToString(CultureInfo.InvariantCulture) + "," + parent.GetComponent<araignee> ().first_posy.ToString(CultureInfo.InvariantCulture) + ":";
	}

	public void pos_robot(GameObject players, GameObject parent){
		item_map mp = players.GetComponent<item_map> ();
		mp.pos_monster += parent.GetComponent<robot> ().first_posx.ToString(CultureInfo.InvariantCulture) + "," + parent.GetComponent<robot> ().first_posy.ToString(CultureInfo.InvariantCulture) + ":";
	}

	public void pos_flymouse(GameObject players, GameObject parent) {
		item_map mp = players.GetComponent<item_map> ();
		mp.pos_monster += parent.GetComponent<flymouse> ().origin.x.ToString(CultureInfo.InvariantCulture) + "," + parent.GetComponent<flymouse> ().origin.y.ToString(CultureInfo.InvariantCulture) + ":";
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name == "death_enimis") {
			GameObject.Find ("music").GetComponent<music> ().kill_enemy ();
			GetComponent<particule> ().dead_ennemis ();
			// Without a jetpack, the player is bounced with 1275 upward only while falling. With a
			// jetpack, a force of 45 is applied every time.
			if (player.GetComponent<update_info> ().jetpack == false) {
				if (player.GetComponent<Rigidbody2D> ().velocity.y < 0) {
					player.GetComponent<Rigidbody2D> ().AddForce(new Vector2(0,1275));
				}
			} else {
				player.GetComponent<Rigidbody2D> ().AddForce(new Vector2(0,45));
			}

			print (col.gameObject.transform.parent);
			// The collider's parent is read as a spider. Its fils, capteur, piege and death_
			// objects are destroyed, and its body is given gravity, drawn on top and pushed by
			// (100,150).
			pos_ennemis (player, col.gameObject.transform.parent.gameObject);
			Destroy (col.gameObject.transform.parent.GetComponent<araignee> ().fils);
			Destroy (col.gameObject.transform.parent.GetComponent<araignee> ().capteur);
			Destroy (col.gameObject.transform.parent.GetComponent<araignee> ().piege);
			col.gameObject.transform.parent.GetComponent<Rigidbody2D> ().gravityScale = 2;
			Destroy (col.gameObject.transform.parent.GetComponent<araignee> ().death_);
			col.gameObject.transform.parent.GetComponent <SpriteRenderer> (). sortingOrder = 100;
			col.gameObject.transform.parent.GetComponent<Rigidbody2D>().AddForce (new Vector2 (100, 150));
		}
	}
}
