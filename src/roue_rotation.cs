using UnityEngine;

//Script rotative des roues de la poule.
public class roue_rotation : MonoBehaviour {

	//valeur a modifier pour ajuster la rotation
	public GameObject player;
	float i;
	update_info update;
	public bool move;
	
	//Rotation des roues par rapport à la vitesse de la poule
	void Update () {
		// The menu image hen rotates its wheels only when move is set, with no update_info checks.
		if (player != null && player.name=="img_poule")
		{
			if (move)
				rotate ();
			return;	
		}
		
		// update_info is fetched lazily once a player exists.
		if (!update && player)
		update = player.GetComponent<update_info> ();

		if (!player || update.stop || update.paused || update.death) {
			return;
		}
		rotate ();
	}

	/// <summary>
	/// Angle wraps to 0 once below -360; with scale 1 at 60 fps it drops 25 degrees per frame.
	/// </summary>
	void rotate(){
		//reset des coordoneés correspondant a la rotation.
		if (i < -360) {
			i = 0;
		}
		// Depends on a three-level parent chain; its x scale sign sets the spin direction.
		i -= 25 * transform.parent.parent.parent.localScale.x * Time.deltaTime * 60f;
		// Rotation is applied only while grounded, except for the menu image hen.
		if(player.name == "img_poule" || update.surlesol){
			transform.rotation = Quaternion.Euler (0, 0, i);
		}
	}
}
