using UnityEngine;

/// <summary>
/// Writes default settings once, on the first launch, guarded by the "begans" key.
/// </summary>
public class first_time : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
		if (!PlayerPrefs.HasKey("begans")) {
			// pour savoir si c la première fois que le jeux commence
			PlayerPrefs.SetString("begans", "active");

			PlayerPrefs.SetInt("swapeDown",0);//swape vers arrière
			
			PlayerPrefs.SetInt("divingSuit",0); 
			PlayerPrefs.SetInt("lifeline",0);
			PlayerPrefs.SetInt("waterWheel",0); //radeaux musculaire

			PlayerPrefs.SetInt("subMarin",0);//sous-marins
			PlayerPrefs.SetInt("parachute",0);
			PlayerPrefs.SetInt("doubleJump",0);
			PlayerPrefs.SetInt("submarinStatus",0); //voir le statue du sous-marin
			
			PlayerPrefs.SetInt("jetPack",0);

			// The first level's run, whose name is set as "nameOfLevel" below.
			PlayerPrefs.SetString("level 1save","DESACTIVE");
			PlayerPrefs.SetString("isLastLevel","DESACTIVE");


			// "void" is the marker charg_my_lvl.active_all checks for.
			PlayerPrefs.SetString("countLvl","void");
			PlayerPrefs.SetString("nameOfLevel","level 1");
			PlayerPrefs.SetString("isDoorOpen", "FALSE");
			PlayerPrefs.SetString("key", "FALSE");
		}
	}
}
