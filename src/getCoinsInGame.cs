using UnityEngine;
using System.Globalization;

public class getCoinsInGame : MonoBehaviour {
	
	public GameObject Effect;
	private bool found;

	/// <summary>
	/// Spawns the effect at the coin's position, unparented, so it outlives the coin.
	/// </summary>
	void OnDestroying()
	{
		GameObject _effect = GameObject.Instantiate (Effect);
		_effect.transform.SetParent (this.transform);
		_effect.transform.position = this.transform.position;
		_effect.transform.SetParent (null);
		Destroy (gameObject);
	}

    //quand on ensemble la piece
	void OnTriggerEnter2D(Collider2D jet){ 
        //on regarde le nom si cest poule
		if (jet.gameObject.name == "poule(Clone)" && !found) {
			// Blocks a second pickup if another trigger fires before the coin is destroyed.
			found = true;
			// pos_coins holds "x,y" entries joined by ":", with no separator before the first.
			if (jet.gameObject.GetComponent<item_map>().coins > 0)
				jet.gameObject.GetComponent<item_map> ().pos_coins += ":";
			// A big coin is worth 10 coins, any other 1; the score gain is 100 either way.
			jet.GetComponent<item_map> ().coins += name != "grosse_piece_face(Clone)" ? 1 : 10; //si c'est une petite piece alors + 1 sinon + 10 car grosse piece
			jet.GetComponent<item_map> ().score += 100;
			jet.gameObject.GetComponent<item_map> ().pos_coins += transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture);			
			GameObject.Find ("music").GetComponent<music> ().coin_collect (Random.Range(0, 2)); //on lance un son de piece
			OnDestroying();
		} else if (jet.name == "subMarin" && !found) {
			found = true;
			if (jet.transform.parent.gameObject.GetComponent<item_map>().coins > 0)
				jet.transform.parent.gameObject.GetComponent<item_map> ().pos_coins += ":";
			jet.transform.parent.GetComponent<item_map> ().coins += name != "grosse_piece_face(Clone)" ? 1 : 10; //si c'est une petite piece alors + 1 sinon + 10 car grosse piece
			jet.transform.parent.GetComponent<item_map> ().score += 100;
			jet.transform.parent.gameObject.GetComponent<item_map> ().pos_coins += transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture);
			GameObject.Find ("music").GetComponent<music> ().coin_collect (Random.Range(0, 2)); //on lance un son de piece
			OnDestroying();
		}
	}
}
