using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows "score : " plus the level's "MAX_SCORE:" integer, which is 0 when the key is missing.
/// </summary>
public class score_end : MonoBehaviour {
	private string score;
	// Use this for initialization
	void Start () {
		score = "score : "; 
		score += PlayerPrefs.GetInt (PlayerPrefs.GetString ("nameOfLevel") + "MAX_SCORE:");
		GetComponent<Text>().text = score;
	}
}
