/*
 * Coin collected by the player clone or its subMarin child. It adds 1 coin and 100 points, appends
 * the coin's position to pos_piece, plays a sound, then leaves an effect and destroys itself.
 */
using UnityEngine;
using System.Globalization;

public class piece_script : MonoBehaviour {
	public GameObject Effect;
	/// <summary>
	/// Blocks a second count when another collider touches before the deferred Destroy takes
	/// effect.
	/// </summary>
	bool found = false;
	void OnDestroying(){
		GameObject myVFX;
		myVFX = Instantiate(Effect);
		// Parenting then unparenting places the effect at the coin as a root object, so it
		// outlives the coin.
		myVFX.transform.SetParent(transform);
		myVFX.transform.position = transform.position;
		myVFX.transform.SetParent(null);
		Destroy(gameObject);
	}
	void OnTriggerEnter2D(Collider2D jet){
		if (jet.gameObject.name == "poule(Clone)" && !found) {
			found = true;
			// ':' goes before every entry except the first. For example, "1,2" followed by a coin
			// at (3,4) gives "1,2:3,4".
			if (jet.gameObject.GetComponent<item_map>().piece > 0)
				jet.gameObject.GetComponent<item_map>().pos_piece += ":";
			// rubis_1 gets the count before the increment here, but after it in the subMarin
			// branch.
			GameObject.Find ("music").GetComponent<music>().rubis_1(jet.GetComponent<item_map>().piece);
			jet.GetComponent<item_map>().piece += 1;
			jet.GetComponent<item_map>().score += 100;
			jet.gameObject.GetComponent<item_map>().pos_piece += transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture);
			OnDestroying ();
		} else if (jet.name == "subMarin" && !found) {
			found = true;
			if (jet.transform.parent.gameObject.GetComponent<item_map>().piece > 0)
				jet.transform.parent.gameObject.GetComponent<item_map>().pos_piece += ":";
			jet.transform.parent.GetComponent<item_map>().piece += 1;
			jet.transform.parent.GetComponent<item_map>().score += 100;
			GameObject.Find("music").GetComponent<music>().rubis_1(jet.transform.parent.GetComponent<item_map>().piece);
			jet.transform.parent.gameObject.GetComponent<item_map>().pos_piece += transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture);
			OnDestroying ();
		}
	}
}
