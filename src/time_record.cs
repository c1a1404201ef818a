using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compares the level's latest time (minutes, centieme, millieme) with a stored record and shows
/// the better one as "best time" in the chosen language. Start hides the second child of "Main
/// Camera", loads both times and seeds a missing record. It saves the current time as the record
/// when that time is lower.
/// </summary>
public class time_record : MonoBehaviour {
	private float centieme;
	private float millieme;
	private int minute;
	private string z_minute;
	private string z_milieme;
	private string z_centi;
	private string lvl_name;

	/// <summary>
	/// Sentinels that any real time beats; Start replaces them only when a record key exists.
	/// </summary>
	private float r_centieme = 99999f;
	private float r_millieme = 99999f;
	private int r_minute = 99999;


	/// <summary>
	/// Compares minutes, then centieme, then millieme. It returns false when the record is greater,
	/// so record 1:20:05 against current 1:15:90 gives false and Start saves the current time.
	/// Equal times give true.
	/// </summary>
	private bool my_checker(){
		if (r_minute > minute)
			return false;
		else if (r_minute == minute && r_centieme > centieme)
			return false;
		else if (r_minute == minute && r_centieme == centieme && r_millieme > millieme)
			return false;
		return true;
	}
	/// <summary>
	/// Pads from the current fields, not the r_ ones.
	/// </summary>
	private void add_zero(){
		if (millieme < 10)
			z_milieme = "0";
		else
			z_milieme = null;
		if (centieme < 10)
			z_centi = "0";
		else
			z_centi = null;
		if (minute < 10)
			z_minute = "0";
		else
			z_minute = null;
	}
	/// <summary>
	/// Copies the record into the current fields first, because add_zero reads only those.
	/// </summary>
	private void aff_registre(){
		centieme = r_centieme;
		millieme = r_millieme;
		minute = r_minute;
		add_zero ();
		GetComponent<Text> ().text = (PlayerPrefs.GetString("language") == "français" ? "meilleur temps " :
			PlayerPrefs.GetString("language") == "english" ?  "best time " :
			"最好的时间 ") + z_minute + r_minute + ":" + z_centi+(int)r_centieme +  ":" + z_milieme+(int) r_millieme; 
	}
	void Start () {
		GameObject.Find("Main Camera").transform.GetChild(1).gameObject.SetActive(false);
		lvl_name = PlayerPrefs.GetString ("nameOfLevel");
		centieme = PlayerPrefs.GetFloat  (lvl_name + "centieme");     
		millieme = PlayerPrefs.GetFloat  (lvl_name + "millieme");       
		minute = PlayerPrefs.GetInt(lvl_name + "minute");

		if (PlayerPrefs.HasKey (lvl_name + "Recordcentieme")) {
			r_centieme = PlayerPrefs.GetFloat (lvl_name + "Recordcentieme");
			r_millieme = PlayerPrefs.GetFloat (lvl_name + "Recordmillieme");
			r_minute = PlayerPrefs.GetInt (lvl_name + "Recordminute");
		}

		// On a first run the r_ fields still hold the sentinels, so my_checker returns false and
		// the branch below stores and shows the current time.
		if (!PlayerPrefs.HasKey (lvl_name + "Recordcentieme")) {
			PlayerPrefs.SetFloat (lvl_name + "Recordcentieme", centieme);     
			PlayerPrefs.SetFloat (lvl_name + "Recordmillieme", millieme);       
			PlayerPrefs.SetInt (lvl_name + "Recordminute", minute);
		}
		add_zero ();
		if (!my_checker()) {
			PlayerPrefs.SetFloat (lvl_name + "Recordcentieme", centieme);     
			PlayerPrefs.SetFloat (lvl_name + "Recordmillieme", millieme);       
			PlayerPrefs.SetInt (lvl_name + "Recordminute", minute);
			r_centieme = PlayerPrefs.GetFloat (lvl_name + "Recordcentieme");
			r_millieme = PlayerPrefs.GetFloat (lvl_name + "Recordmillieme");
			r_minute = PlayerPrefs.GetInt (lvl_name + "Recordminute");
			GetComponent<Text>().text = (PlayerPrefs.GetString("language") == "français" ? "meilleur temps " :
				PlayerPrefs.GetString("language") == "english" ?  "best time " :
				"最好的时间 ") + z_minute + r_minute + ":" + z_centi+(int)r_centieme +  ":" + z_milieme+(int)r_millieme; 
		}else
			aff_registre();
	}
}
