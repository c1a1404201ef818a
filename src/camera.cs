using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Level controller on "Main Camera": builds the level when the scene starts, holds the level's
/// bounds and flags, shows the key altar and the drawbridge when their time comes, keeps the bulb
/// counter up to date, and restarts or leaves the level.
/// </summary>
public class camera : MonoBehaviour {

	/// <summary>
	/// Bounds of the level, written by parsing_lvl.get_born from the limit markers and read by
	/// cameraBounding and add_limit.
	/// </summary>
	public float min_x;
	public float min_y;
	public float max_x;
	public float max_y;
	public GameObject checkpoint;
	/// <summary>
	/// The game-over panel, which holds the retry and back-to-map buttons.
	/// </summary>
	public GameObject panel;
	public GameObject player;
	/// <summary>
	/// Set once the key has been put on the altar and shown; cleared for a new run.
	/// </summary>
	public bool key;
	public bool is_paused;
	public bool began;
	/// <summary>
	/// Set once the camera has reached the drawbridge; engre_move keeps the gears turning until then.
	/// </summary>
	public bool engrenage_ok;

	private float velox;
	private int ampoule = -1;

	/// <summary>
	/// The level is built here so that its bounds are set before any Start reads them.
	/// </summary>
	void Awake () {
		GetComponent<parsing_lvl> ().init_lvl (PlayerPrefs.GetString ("nameOfLevel"), "ok");
		GetComponent<cameraBounding> ().initCameraBounding ();
	}

	public void add_player () {
		player = GameObject.Find ("poule(Clone)");
		ampoule = -1;
	}

	void Update () {
		if (player == null) {
			player = GameObject.Find ("poule(Clone)");
		}
		if (player == null) {
			return;
		}
		update_info update = player.GetComponent<update_info> ();

		// The counter is redrawn whenever the number of lit bulbs changes.
		if (player.GetComponent<item_map> ().getAmpoule () != ampoule) {
			ampoule = player.GetComponent<item_map> ().getAmpoule ();
			GameObject.Find ("nb_ampoule").GetComponent<ampoule_print> ().found_new_info ();
		}
		// All bulbs lit: update_info has frozen the player with key_activ.
		if (update.key_activ && !key) {
			key = true;
			StartCoroutine (show_key (update));
		}
		// The gears turn: the camera pans to the drawbridge one step per frame.
		if (update.turns && !engrenage_ok) {
			engrenage_ok = GetComponent<frezze_move> ().origin_engre ();
		}
	}

	/// <summary>
	/// The camera shows the altar while the key appears on it, then gives the player back, and the
	/// compass that origin turned off, which now leads to the altar.
	/// </summary>
	IEnumerator show_key (update_info update) {
		update.cam_move = true;
		GetComponent<frezze_move> ().origin ();
		GetComponent<frezze_move> ().key_is_ ();
		yield return new WaitForSeconds (2.0f);
		update.cam_move = false;
		update.key_activ = false;
		Compas_Behaviour compas = GameObject.Find ("Main Camera/Compas").GetComponent<Compas_Behaviour> ();
		compas.activate ();
	}

	/// <summary>
	/// Zooms in on the player at the level end, one step per call: faster while the view is wider
	/// than middle, then slower, down to min.
	/// </summary>
	public void deceleration (float min, float middle) {
		Camera cam = GetComponent<Camera> ();
		if (cam.orthographicSize > middle) {
			velox += 0.0006f;
		} else if (velox > 0.005f) {
			velox -= 0.001f;
		}
		cam.orthographicSize = Mathf.Max (min, cam.orthographicSize - velox);
	}

	/// <summary>
	/// Retry. A saved run resumes at its checkpoint, and a retry from the ending screen (no
	/// game-over panel shown) gives the level as at its first entry: both as a new start of the
	/// level does. Otherwise a full retry from the start door: the old player goes, the run's save
	/// is cleared and the door rebuilds the level's items and spawns a new player.
	/// </summary>
	public void reload_lvl () {
		if (GetComponent<SaveAndLoad> ().load_or_delect () || !panel.activeSelf) {
			SceneManager.LoadScene ("Untitled");
			return;
		}
		Destroy (GameObject.Find ("poule(Clone)"));
		panel.SetActive (false);
		key = false;
		velox = 0;
		GetComponent<SaveAndLoad> ().delect_all ();
		GameObject.Find ("porte starter(Clone)").GetComponent<porte_began> ().restart_all (GetComponent<parsing_lvl> ().pos_rubis);
	}

	public void Menu () {
		SceneManager.LoadScene ("scene/instance_lvl");
	}

	/// <summary>
	/// A tutorial canvas is closed: undoes what aff_tuto did when it opened.
	/// </summary>
	public void triking () {
		is_paused = false;
		Time.timeScale = 1.0f;
		GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
	}
}
