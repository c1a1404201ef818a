/*
 * Loads the player's unlocked powers from PlayerPrefs flags equal to 1. A flag is only ever set
 * true here, so values set in the inspector, such as the default parachute, stay true even when
 * the stored flag is absent.
 */
using UnityEngine;

public class pouvoir : MonoBehaviour {
	public bool swape_bas;
	public bool scaphandre;
	public bool bouee;
	public bool roue_palmer;
	public bool sous_marin;
	public bool parachute = true;
	public bool saut_boster;
	public bool jet_pack;
	public GameObject canvas_start;

	public void Start () {
		if (PlayerPrefs.GetInt ("swapeDown") == 1) {
			this.swape_bas = true;
		}
		if (PlayerPrefs.GetInt ("divingSuit") == 1) {
			this.scaphandre = true;
		}
		if (PlayerPrefs.GetInt ("lifeline") == 1) {
			this.bouee = true;
		}
		if (PlayerPrefs.GetInt ("waterWheel") == 1) {
			this.roue_palmer= true;
		}
		if (PlayerPrefs.GetInt ("subMarin") == 1) {
			this.sous_marin = true;
		}
		if (PlayerPrefs.GetInt ("parachute") == 1) {
			this.parachute = true;
		}
		if (PlayerPrefs.GetInt ("doubleJump") == 1) {
			this.saut_boster = true;
		}
		if (PlayerPrefs.GetInt ("jetPack") == 1) {
			this.jet_pack = true;
		}
		// Without the swipe-down power, the life bar is drawn grey.
		if (!swape_bas) {
			this.GetComponent<choice_update>().life_bar.color = Color.grey;
		}
	}

}
