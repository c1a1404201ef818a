/*
 * Collects a pickup on player contact. It records the pickup's position in a per-level PlayerPrefs
 * string, saves the total count, refreshes the counter display and removes itself. An info canvas
 * appears only the first time ever.
 */
using UnityEngine;
using System.Globalization;

public class maillet_script : MonoBehaviour {
	string lvl_name;

	// Use this for initialization
	void Start () {
		// The key is the level name plus "martache:".
		lvl_name = PlayerPrefs.GetString("nameOfLevel")+"martache:";
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name == "poule(Clone)"){
			GameObject.Find("music").GetComponent<music>().collect_maillet();
			col.gameObject.GetComponent<item_map>().set_maillet("1");
			// Invariant culture keeps '.' as the decimal point. Position (3.5, -2) appends
			// "3.5,-2" and then ":", so ',' splits x from y and ':' ends each entry.
			col.gameObject.GetComponent<item_map>().pos_maillet += transform.transform.position.x.ToString(CultureInfo.InvariantCulture) +","+transform.transform.position.y.ToString(CultureInfo.InvariantCulture);
			col.gameObject.GetComponent<item_map>().pos_maillet += ":";
			PlayerPrefs.SetString(lvl_name,col.gameObject.GetComponent<item_map>().pos_maillet);
			PlayerPrefs.SetInt("nb_martache",col.gameObject.GetComponent<item_map>().get_maillet());
			GameObject.Find("nb_martache").GetComponent<set_martache>().Start();
			Destroy(gameObject);
			// Unity runs Destroy at the end of the frame, so this code still executes.
			if (!PlayerPrefs.HasKey("visu_martache")){
				Instantiate(Resources.Load("maillet_canvas"));
				PlayerPrefs.SetString("visu_martache", "ok");
			}
		}
	}
}
