using UnityEngine;

public class lavaAmbient : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Any nonzero Sound value mutes, and a missing key leaves sound on.
		GetComponent<AudioSource>().mute = (PlayerPrefs.GetInt("Sound") == 0 ? false : true);
	}
}
