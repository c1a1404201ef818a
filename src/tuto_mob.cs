/*
 * Displays the mob_canvas tutorial once: the poule clone's first trigger entry in level 3 sets
 * tutoMob, which blocks later showings.
 */
using UnityEngine;

public class tuto_mob : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Otherwise destroyed right at start.
        if (PlayerPrefs.HasKey("tutoMob") || PlayerPrefs.GetString("nameOfLevel")  != "level 3")
            Destroy(gameObject);
	}
	
	void OnTriggerEnter2D (Collider2D other) {
	    if (other.name == "poule(Clone)" && !PlayerPrefs.HasKey("tutoMob"))
        {
            PlayerPrefs.SetInt("tutoMob", 1);
            Instantiate(Resources.Load("mob_canvas") as GameObject);
        }
	}
}
