using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-level buttons on "Main Camera": the game-over buttons, the checkpoint menu's close, the shop
/// and the pause button.
/// </summary>
public class button : MonoBehaviour {

	/// <summary>
	/// Read by input.general_input: true while the shop takes the touches.
	/// </summary>
	public bool isInputBlocked;
	public GameObject shop;

	/// <summary>
	/// Shows the game-over panel with its retry and back-to-map buttons.
	/// </summary>
	public void active_button () {
		GetComponent<camera> ().panel.SetActive (true);
	}

	/// <summary>
	/// Closes the checkpoint menu that stop_player opens.
	/// </summary>
	public void appuie_quit () {
		GameObject.Find ("martache").GetComponent<Image> ().enabled = false;
		GameObject.Find ("fond").GetComponent<Image> ().enabled = false;
		GameObject.Find ("quit").GetComponent<Image> ().enabled = false;
		GameObject.Find ("AD").GetComponent<Image> ().enabled = false;
		GameObject.Find ("text_check").GetComponent<Text> ().enabled = false;
	}

	public void OpenShop () {
		shop.SetActive (true);
		isInputBlocked = true;
	}

	public void CloseShop () {
		shop.SetActive (false);
		isInputBlocked = false;
	}

	/// <summary>
	/// The pause button: each press pauses or resumes time, the player, the enemies and the
	/// animations.
	/// </summary>
	public void appuie_pause () {
		bool pause = !GetComponent<camera> ().is_paused;
		GameObject.Find ("poule(Clone)").GetComponent<update_info> ().paused = pause;
		GetComponent<camera> ().is_paused = pause;
		Time.timeScale = pause ? 0.0f : 1.0f;
		GetComponent<SaveAndLoad> ().my_anim_pause (!pause);
	}
}
