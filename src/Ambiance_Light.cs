using UnityEngine;

/// <summary>
/// The light carried by the player (its child "Light"), whose intensity light_variations moves
/// every frame.
/// </summary>
public class Ambiance_Light : MonoBehaviour {

	/// <summary>
	/// Called on death: the variation stops, so the light stays as it is.
	/// </summary>
	public void Lock(){
		GetComponent<light_variations>().enabled = false;
	}
}
