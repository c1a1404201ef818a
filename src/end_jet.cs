/*
 * Ends a flight: restores the player's gravity scale and mass to 2, stops it, aligns its x with
 * this object and hides the jet_pack sprite.
 */
using UnityEngine;

public class end_jet : MonoBehaviour {
	public void desactive_jet(GameObject player, GameObject fusee, Animation anim){
		player.GetComponent<Rigidbody2D>().gravityScale = 2;
		player.GetComponent<Rigidbody2D>().mass = 2;
		fusee = GameObject.Find("jet_pack");
		player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		player.transform.position = new Vector3(transform.position.x, player.transform.position.y, 0);
		fusee.GetComponent<SpriteRenderer>().enabled = false;
	}
}
