/*
 * Shows collected coins over the level maximum, polling each frame until the "poule(Clone)" object
 * exists to read its item_map.
 */
using UnityEngine;
using UnityEngine.UI;

public class Get_Piece_Number : MonoBehaviour {

	item_map script;
	Text aff_piece;

	void Start () {
		aff_piece = GetComponent<Text>();
	}
	
	void Update () {
		if (script){
			aff_piece.text = script.coins + "/" + script.max_piece;
		}
		else if (GameObject.Find("poule(Clone)") != null){
			script = GameObject.Find("poule(Clone)").GetComponent<item_map>();
		}
	}
}
