/*
 * Plays a rewarded video when one is ready. When the video finishes, it starts the timer of a
 * checkpoint with sec and min. That checkpoint is the player's own if it has one, otherwise the
 * camera's, and otherwise the starter door's.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class unityADDING : MonoBehaviour {

	GameObject poule;

	/// <summary>
	/// These values are passed to Minuteur_active as seconds and minutes.
	/// </summary>
	public int sec = 30;
	public int min = 3;

	public void ShowAd(){
		if(Advertisement.IsReady()){
			Advertisement.Show("rewardedVideo",new ShowOptions{resultCallback = Check_my_Pub});
		}
	}

	void Check_my_Pub(ShowResult result){
		switch(result){
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			poule = GameObject.Find("poule(Clone)");
			// If no object named poule(Clone) is found, no timer starts, even after a finished
			// video.
			if(poule && poule.GetComponent<began_player>().check_point){
				poule.GetComponent<began_player>().check_point.GetComponent<check_info>().time.GetComponent<pub_active>().Minuteur_active(sec,min);
			}else if(poule && GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camera>().checkpoint){
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camera>().checkpoint.GetComponent<check_info>().time.GetComponent<pub_active>().Minuteur_active(sec,min);
			}else if(poule){
				GameObject.Find("porte starter(Clone)").GetComponent<porte_began>().checkpoint.GetComponent<check_info>().time.GetComponent<pub_active>().Minuteur_active(sec,min);
			}

			break;
		// A skipped or failed video only writes a log entry.
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
