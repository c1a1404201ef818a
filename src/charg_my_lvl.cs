/*
 * Prepares a level start from the menu. active_all swaps the stored level count with 100 and back,
 * using "countLvl" as the holder. is_my_lvl resets the saved time and save data when the chosen
 * level differs from the last one, removes menu objects, shows the loading canvas and loads
 * "Untitled" asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class charg_my_lvl : MonoBehaviour {

	public AsyncOperation progress;
	private int nb;

	public void active_all(){
		if(PlayerPrefs.GetString("countLvl") == "void"){
			nb = PlayerPrefs.GetInt("numberOfLvl");
			PlayerPrefs.SetString("countLvl",nb.ToString());
			PlayerPrefs.SetInt("numberOfLvl",100);
		}else{
			// Throws FormatException if "countLvl" holds neither "void" nor a number.
			nb = int.Parse(PlayerPrefs.GetString("countLvl"));
			PlayerPrefs.SetInt("numberOfLvl",nb);
			PlayerPrefs.SetString("countLvl","void");


		}
	}

	public void is_my_lvl(){

		string checkdiff = PlayerPrefs.GetString("nameOfLevel");
		string currentLvl = PlayerPrefs.GetString("currentLvl");


		if(checkdiff!= null){
			if(checkdiff != currentLvl){
				PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel")+"millieme",0f);
				PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel")+"centieme",0f);
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"minute",0);
				GetComponent<SaveAndLoad>().delect_all();
			}else{		
				PlayerPrefs.GetFloat(PlayerPrefs.GetString("nameOfLevel")+"millieme");
				PlayerPrefs.GetFloat(PlayerPrefs.GetString("nameOfLevel")+"centieme");
				PlayerPrefs.GetInt(PlayerPrefs.GetString("nameOfLevel")+"minute");
				PlayerPrefs.Save();
			}
		}

		// Recorded after the comparison, so the next call compares against this level.
		PlayerPrefs.SetString("currentLvl" , checkdiff);

		Destroy(GameObject.Find("info_lvl")); 
		
		Destroy (GameObject.Find ("6_world")); 
		Destroy (GameObject.Find ("button_world"));
		PlayerPrefs.Save();

		GameObject.Find("loading").GetComponent<Canvas> ().enabled = true;
		progress = SceneManager.LoadSceneAsync ("Untitled");
	}
}
