using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the current run's time for the level named in "nameOfLevel", read as minutes, centieme and
/// millieme. The label follows the "language" preference: French, English, otherwise Chinese.
/// </summary>
public class record_aff : MonoBehaviour {

	float centieme;
	float millieme;
	int minute;
	string z_c;
	string z_m;
	string z_mi;
	string lvl_name; 
	// Use this for initialization
	void Start () {
		z_c = "0";
		z_m = "0";
		z_mi = "0";
		lvl_name = PlayerPrefs.GetString ("nameOfLevel");
		centieme = PlayerPrefs.GetFloat  (lvl_name + "centieme");     
		millieme = PlayerPrefs.GetFloat  (lvl_name + "millieme");       
		minute = PlayerPrefs.GetInt(lvl_name + "minute");
		// A part below 10 keeps its "0" prefix (7 minutes shows "07"); null adds nothing when
		// concatenated, and the floats are truncated by the int casts.
		if (centieme >= 10)
			z_c = null;
		if (minute >= 10)
			z_mi = null;
		if (millieme >= 10)
			z_m = null;
		GetComponent<Text>().text = (PlayerPrefs.GetString("language") == "français" ? "temps actuel " :
			PlayerPrefs.GetString("language") == "english" ?  "current time " :
			"当前时间 ")  + z_mi+ minute + ":" + z_c+(int)centieme +  ":" + z_m+(int) millieme; 
	}
}
