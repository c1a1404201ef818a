using UnityEngine;
using UnityEngine.UI;

public class showNumberOfCoins : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the count every frame, so it follows pickups live; this fails if the player clone
		// is missing.
		GetComponent<Text>().text = "x" + GameObject.Find("poule(Clone)").GetComponent<item_map>().coins;
	}
}
