/*
 * Button handlers for the ending screen. Retry re-enables the pause button, removes the ending
 * instance, clears the camera's key flag, reloads the level and shows the Canvas. map_end removes
 * the ending and opens the menu.
 */
using UnityEngine;

public class destroy_ending : MonoBehaviour {


	string[] memo;
	GameObject text;
	string lvl_name;
	public destroy_ending(){

	}

	public void retry_input(){
		GameObject go;
		go = GameObject.FindGameObjectWithTag("pause_button");
		go.GetComponent<UnityEngine.UI.Button>().enabled = true;
		Destroy (GameObject.Find ("ending(Clone)"));
		GameObject.Find ("Main Camera").GetComponent<camera> ().key = false;
		GameObject.Find ("Main Camera").GetComponent<camera> ().reload_lvl ();
		GameObject.Find ("Canvas").GetComponent<Canvas>().enabled = true;
	}

	public void map_end(){
		Destroy (GameObject.Find ("ending(Clone)"));
		GameObject.Find ("Main Camera").GetComponent<camera> ().Menu ();
	}
}
