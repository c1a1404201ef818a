/*
 * Counts the displayed coin total up to the collected coins after a 1.8-second delay, beside the
 * level's stored maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class end_coins : MonoBehaviour {
	
	int max_coins;
	float coins;
	float lerpcoin;

	float timer;

	float t;

	// Use this for initialization
	void Start () {
		max_coins = PlayerPrefs.GetInt(PlayerPrefs.GetString("nameOfLevel") + "max_coins");
		coins = GameObject.Find("poule(Clone)").GetComponent<item_map>().coins;
		lerpcoin = 0;
		timer = Time.time + 1.8f;

	}
	
	// Update is called once per frame
	void Update () {
		if (timer < Time.time){
			// t starts at 0 and grows by 0.1 per frame. Lerp clamps t to 1, so about ten frames
			// after the delay the shown value reaches coins.
			lerpcoin = Mathf.Lerp(lerpcoin, coins, t);
			t += 0.1f;
		}
		GetComponent<Text>().text = (int)lerpcoin + "/" + max_coins;
	}
}
