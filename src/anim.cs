using UnityEngine;

/// <summary>
/// Power pick-up sequence of the power block, started by active_power: the player is held still,
/// walks onto the block, then stays blocked until a left/right swipe, as after the jetpack pick-up.
/// </summary>
public class anim : MonoBehaviour {

	public bool animate;
	private GameObject player;

	/// <summary>
	/// Holds the player: its speed is cut and update_info.animate keeps input and ground checks off.
	/// </summary>
	public void player_change_stay(){
		player = GameObject.Find("poule(Clone)");
		player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		player.GetComponent<update_info>().animate = true;
	}

	void Update () {
		if (!animate || player == null) {
			return;
		}
		// Once move_little has brought the player onto the block, the player is left in the stop
		// state, which f_etat.bloquer releases on a left/right swipe.
		if (!player.GetComponent<commun_anim>().move_little(player, gameObject, 0.01f, 0.0f)) {
			player.GetComponent<update_info>().animate = false;
			player.GetComponent<update_info>().stop = true;
			animate = false;
		}
	}
}
