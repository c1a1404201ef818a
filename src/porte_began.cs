/*
 * Builds and rebuilds a level from PlayerPrefs data keyed by the level name. Start wipes saved
 * state when a different level is entered. With a save marked "ACTIVE", it restores the player
 * position, door, pickups, enemies, key and lights. It may also end the run at a timed checkpoint.
 * Without a save, the player starts just below this object. Saved positions are "x,y:" lists that
 * are split and matched by instance_element, kill_flymouse and reset_flymouse2. restart_all resets
 * flymice, door, items, timer and key state to begin again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.SocialPlatforms;
using System;
using System.Globalization;

public class porte_began : MonoBehaviour {


	/// <summary>
	/// Vertical offset of the player spawn below this object; pousser, the horizontal offset, is
	/// private and never assigned, so it stays 0.
	/// </summary>
	private float remonter = 0.3f;
	/// <summary>
	/// The prefab from Resources, not a scene instance: its position and components are set before
	/// Instantiate so the clone starts with them.
	/// </summary>
	private GameObject player;
	public GameObject[] all_ampoule;
	public GameObject my_rubis;
	private GameObject[] levis;
	private GameObject cam;
	private GameObject door;
	private GameObject text;
	private string lvl_name;
	public int index;
	private float pousser;
	private GameObject porte_ended;
	private GameObject vertical;
	public GameObject checkpoint;
	/// <summary>
	/// True only during the first Start, so the checkpoint lookup below runs once.
	/// </summary>
	private bool firstime = true;
	/// <summary>
	/// Maps the names passed to instance_element to their prefabs; any other name throws on lookup.
	/// </summary>
	private IDictionary<string,GameObject> list;

	private void Awake(){
		player = Resources.Load ("poule") as GameObject;
		my_rubis = Resources.Load ("Rubis") as GameObject;
		porte_ended = GameObject.Find("porte_fin(Clone)");
		vertical = GameObject.Find ("porte_vertical");
		cam = GameObject.Find ("Main Camera");
		door = Resources.Load ("porte") as GameObject;

		list = new Dictionary<string, GameObject>();
		list.Add("Rubis", Resources.Load ("Rubis") as GameObject);
		list.Add ("robot", Resources.Load ("robot") as GameObject);
		list.Add ("spider copie", Resources.Load ("spider copie") as GameObject);
		list.Add ("piece pile", Resources.Load ("piece pile") as GameObject);
		list.Add ("grosse_piece_face", Resources.Load ("grosse_piece_face") as GameObject);
	}

	private void instance_door(){
		// Spawns the door only when none exists, so repeated calls from Start and restart_all
		// never duplicate it.
		if(GameObject.Find ("porte(Clone)")==null){
			door.transform.position = cam.GetComponent<parsing_lvl>().position_porte;
			Instantiate (door);
		}
	}

	private void key_ampoule_rubis(){
		
		PlayerPrefs.SetInt ("piece_aff", (cam.GetComponent<parsing_lvl> ().nb_rubis));
		
		player.GetComponent<item_map>().destroy_send(player.GetComponent<item_map>().pos_piece, "piece");
		player.GetComponent<item_map>().destroy_send(player.GetComponent<item_map>().pos_coins, "coins");
		
		all_ampoule = GameObject.FindGameObjectsWithTag("ampoule");
		
		player.GetComponent<item_map>().keys = false;
		
		cam.GetComponent<SaveAndLoad>().desactiv_ampoule();
		cam.GetComponent<SaveAndLoad>().DesactivSolLum();
	}

	/// <summary>
	/// Clears pickups and enemies so instance_elem can respawn them from saved positions without
	/// duplicates.
	/// </summary>
	private void Destruction(){
		player.GetComponent<destroy>().destruct_tag("piece");
		player.GetComponent<destroy>().destruct_tag ("coins");
		player.GetComponent<destroy>().destruct_tag("ennemi");
	}
		
	private void instance_elem(){
		if (cam.GetComponent<parsing_lvl> ().pos_rubis != null) {
			instance_element (cam.GetComponent<parsing_lvl> ().pos_rubis, "Rubis");
		}
		if (cam.GetComponent<parsing_lvl> ().pos_big_coins != null) {
			instance_element (cam.GetComponent<parsing_lvl> ().pos_big_coins, "grosse_piece_face");
		}
		if (cam.GetComponent<parsing_lvl>().pos_coins != null) {
			instance_element (cam.GetComponent<parsing_lvl> ().pos_coins, "piece pile");
		}

		// GetInt returns 0 when no score was saved for this level.
		player.GetComponent<item_map>().score = PlayerPrefs.GetInt(lvl_name+"score:");

		if (cam.GetComponent<parsing_lvl>().pos_robot != null) {
			instance_element (cam.GetComponent<parsing_lvl> ().pos_robot, "robot");
		}
		if (cam.GetComponent<parsing_lvl> ().pos_spider != null) {
			instance_element (cam.GetComponent<parsing_lvl> ().pos_spider, "spider copie");
		}

		// Dead flymice whose origins are in the saved list stay dead; the others are revived.
		if (PlayerPrefs.HasKey (lvl_name + "flymouse:")) {
			reset_flymouse2(true);
		}
	}

	private void key_gestion(){
		// Either branch destroys the key pickup. Only the "TRUE" branch gives the player the key
		// and shows its icon.
		if (PlayerPrefs.GetString ("key") == "TRUE") {
			GameObject.Find ("key_img").GetComponent<cley_ok> ().active (true);
			player.GetComponent<item_map> ().keys = true;
			if (GameObject.Find ("key(Clone)") != null){
				Destroy (GameObject.Find ("key(Clone)"));
			}
		} else {
			player.GetComponent<item_map> ().keys = false;
			GameObject.Find ("key_img").GetComponent<cley_ok> ().active (false);
			if (GameObject.Find ("key(Clone)") != null){
				Destroy (GameObject.Find ("key(Clone)"));
			}
			cam.GetComponent<camera> ().key = false;
		}
	}

	public void Start () {		
		lvl_name = PlayerPrefs.GetString ("nameOfLevel");
		// Entering a different level than last time clears this level's saved state before
		// anything reads it; the level entered is recorded either way.
		if (PlayerPrefs.HasKey ("lastLevel") && PlayerPrefs.GetString ("lastLevel") != lvl_name) {
			reset_lvl ();
		}
		PlayerPrefs.SetString ("lastLevel", lvl_name);
		text = GameObject.Find("Timer");

		instance_door();

		// Per-level PlayerPrefs keys, e.g. level "A" gives "Apiece:" and "Acoins:".
		player.GetComponent<item_map>().pos_piece = lvl_name+"piece:";
		player.GetComponent<item_map> ().pos_coins = lvl_name + "coins:";

		cam.GetComponent<SaveAndLoad> ().memo_anim_stop ();

		if (PlayerPrefs.GetString (lvl_name+"save") == "ACTIVE") {
			player.transform.position =new Vector3(PlayerPrefs.GetFloat(lvl_name+"player_x"),PlayerPrefs.GetFloat(lvl_name+"player_y"),0.0f);
		// "isDoorOpen" is not prefixed by the level name, unlike the other saved keys.
		if (PlayerPrefs.GetString ("isDoorOpen") == "TRUE") {
				cam.GetComponent<SaveAndLoad>().porte_open = true;
				Destroy (GameObject.Find ("porte(Clone)"));
			} else {
				cam.GetComponent<SaveAndLoad>().porte_open = false;
			}
			Destruction();
			instance_elem();
			// The robots and spiders killed before the save are spawned again above: remove them.
			player.GetComponent<destroy>().destroy_varia(PlayerPrefs.GetString(lvl_name + "monster:"));
			key_gestion();

			all_ampoule = GameObject.FindGameObjectsWithTag("ampoule");
			player.GetComponent<item_map> ().egaleampoule (PlayerPrefs.GetInt (lvl_name + "nb_ampoule"));
			cam.GetComponent<SaveAndLoad> ().active_ampoule (all_ampoule);

			// A save loaded while paused resumes time and clears the pause flag.
			if (Time.timeScale == 0.0f) {
				Time.timeScale = 1;
				cam.GetComponent<camera>().is_paused = false;
			}
		} else {
			// With pousser 0 and remonter 0.3, this object at (4,2,0) places the player at
			// (4,1.7,0).
			player.transform.position =new Vector3(transform.position.x - pousser , transform.position.y - remonter , transform.position.z);
		}

		cam.GetComponent<frezze_move>().one_key = PlayerPrefs.GetInt ("one key");

		// Every flymouse returns to its origin before the instance is spawned and dead ones are
		// killed again.
		reset_flymouse ();

		GameObject v = Instantiate (player);

		player.GetComponent<choice_update>().sur_plateform = false;
		cam.GetComponent<Camera>().orthographicSize = 2.5f;
		cam.GetComponent<camera>().player = player;

		//si je suis mort root best checkpoint
		if (PlayerPrefs.GetString (lvl_name + "save") == "ACTIVE" && firstime){
			// A checkpoint matches when it lies strictly within 2 units in x and 1 in y of the
			// saved position. For a save at (10,5), (11.5,5.4) matches but (12,5) does not. If
			// several match, the last in the array wins.
			GameObject[] check_list = GameObject.FindGameObjectsWithTag("check");
			foreach(GameObject a in check_list){
				if(a.transform.position.x > PlayerPrefs.GetFloat(lvl_name+"player_x")-2){
					if(a.transform.position.x < PlayerPrefs.GetFloat(lvl_name+"player_x")+2){
						if(a.transform.position.y > PlayerPrefs.GetFloat(lvl_name+"player_y")-1){
							if(a.transform.position.y < PlayerPrefs.GetFloat(lvl_name+"player_y")+1){
								checkpoint = a;
							}
						}
					}
				}
			}
			if (checkpoint && checkpoint.GetComponent<check_info>().buy == false) {
				if (PlayerPrefs.GetInt (PlayerPrefs.GetString ("nameOfLevel") + "checkpoint_type") == 2) {
					// The stored timer text is parsed with the current culture. Once now reaches
					// it, the end panel and quit button show and Corou plays the death.
					if (System.DateTime.Now.CompareTo (Convert.ToDateTime (PlayerPrefs.GetString (PlayerPrefs.GetString("nameOfLevel") + "timer"))) >= 0) {
						GameObject.Find ("Main Camera").GetComponent<camera>().panel.SetActive(true);
						GameObject.Find ("Main Camera").GetComponent<button> ().active_button ();
						GameObject.Find ("Main Camera").GetComponent<button> ().appuie_quit ();
						StartCoroutine (Corou ());
					} else {
						TimeSpan ts = Convert.ToDateTime (PlayerPrefs.GetString (PlayerPrefs.GetString ("nameOfLevel") + "timer")) - System.DateTime.Now;
						// Only the seconds and minutes components are passed, so a span of 1h 2m
						// 3s passes 3 and 2.
						checkpoint.transform.GetChild (2).GetChild (0).GetChild (0).GetComponent<pub_active> ().Minuteur_active (ts.Seconds, ts.Minutes); 
					}
				}
			}

			// Passes the newly spawned instance, not the prefab, as the killer of saved dead
			// flymice.
			kill_flymouse(v);
		}

			
		firstime = false;
	}

	private void check_achievement(){
		// Exact equality, so progress is reported only when the retry count is exactly 20, 50, 100
		// or 200.
		if (PlayerPrefs.GetInt ("nb_retry") == 20) {
			Social.ReportProgress("ACHIEVEMENT_RETRY_20_ID", 100.0f, (bool sucess) => {
				print("retry 20 achieve");
			});
		}
		else {
			if (PlayerPrefs.GetInt ("nb_retry") == 50) {
				Social.ReportProgress("ACHIEVEMENT_RETRY_50_ID", 100.0f, (bool sucess) => {
					print("retry 50 achieve");
				});
			}
			else {
				if (PlayerPrefs.GetInt ("nb_retry") == 100) {
					Social.ReportProgress("ACHIEVEMENT_RETRY_100_ID", 100.0f, (bool sucess) => {
						print("retry 100 achieve");
					});
				}
				else {
					if (PlayerPrefs.GetInt ("nb_retry") == 200) {
						Social.ReportProgress("ACHIEVEMENT_RETRY_200_ID", 100.0f, (bool sucess) => {
							print("retry 200 achieve");
						});
					}
				}
			}
		}

	}
		
	/// <summary>
	/// Empties this level's saved lists and marks the save inactive. It then stores this object's
	/// position as the player position and zeroes the score, so the next load starts fresh.
	/// </summary>
	private void reset_lvl(){
		PlayerPrefs.SetInt ("one key", 0);
		PlayerPrefs.SetString (lvl_name + "save", "DESACTIVE");
		PlayerPrefs.SetString (lvl_name + "nb_ampoule", String.Empty);
		PlayerPrefs.SetString (lvl_name + "coins:", String.Empty);
		PlayerPrefs.SetString (lvl_name + "piece:", String.Empty);
		PlayerPrefs.SetString (lvl_name + "monster:", String.Empty);
		PlayerPrefs.SetString (lvl_name + "flymouse:", String.Empty);
		PlayerPrefs.SetFloat (lvl_name+"player_x", transform.position.x);
		PlayerPrefs.SetFloat (lvl_name+"player_y", transform.position.y);
		PlayerPrefs.SetInt (lvl_name+"score:", 0);
		PlayerPrefs.SetString ("lastLevel",lvl_name);
	}

	private IEnumerator Corou () {
		// The 0.8 s delay lets the scene settle before the death animation and end panel appear.
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("poule(Clone)").GetComponent<death>().deathAnim();

		GameObject.Find("Main Camera").GetComponent<camera>().panel.SetActive(true);
		GameObject.Find ("Main Camera").GetComponent<button> ().active_button ();
		GameObject.Find ("Main Camera").GetComponent<button> ().appuie_quit ();
	}

	private void kill_flymouse(GameObject player){
		if (PlayerPrefs.HasKey (lvl_name + "flymouse:")) {
			// "3.5,-2:7,1:" splits into "3.5,-2", "7,1" and a trailing "" that the Length check
			// skips.
			string[] flymouse_bdd = Regex.Split (PlayerPrefs.GetString (lvl_name + "flymouse:"), ":");
			GameObject[] flymouse_list = GameObject.FindGameObjectsWithTag ("flymouse");
			foreach (GameObject flymouse in flymouse_list) {
				foreach (string bdd in flymouse_bdd) {
					string[] bdd2 = Regex.Split (bdd, ",");
					if (bdd2.Length > 1) {
						// The origin is formatted with the invariant culture and compared as text,
						// so only an exact match to the stored string counts. An origin of
						// (3.5,-2) matches "3.5,-2".
						if (bdd2 [0] == flymouse.GetComponent<flymouse> ().origin.x.ToString (CultureInfo.InvariantCulture) && bdd2 [1] == flymouse.GetComponent<flymouse> ().origin.y.ToString (CultureInfo.InvariantCulture)) {
							flymouse.transform.GetChild (1).GetComponent<death_enemis> ().kill (player);
						}
					}
				}
			}
		}
	}

	private void reset_flymouse(){
		GameObject[] list_fly = GameObject.FindGameObjectsWithTag ("flymouse");
		foreach (GameObject flymouse in list_fly) {
			flymouse.transform.position = flymouse.GetComponent<flymouse> ().origin;
		}
	}

	private void ending(string tag){
		// Destroys every object carrying the given tag.
		GameObject[] destroy = GameObject.FindGameObjectsWithTag (tag);
		foreach(GameObject des in destroy){
			Destroy(des);
		}	
	}

	private void instance_element(string pos_rubis, string name){
		if (pos_rubis == null) {
			return ;
		}
		// "1.5,2:4,0.5:" yields instances at (1.5,2,0) and (4,0.5,0); the trailing empty entry is
		// skipped.
		string[] rubis = Regex.Split(pos_rubis,":");

		foreach(string rub in rubis){
			string[] rub_pos = Regex.Split (rub,",");
			if (rub_pos.Length > 1) {
				// The stored text uses a dot for decimals, whatever the device's culture.
				list [name].transform.position = new Vector3 (float.Parse (rub_pos [0], CultureInfo.InvariantCulture), float.Parse (rub_pos [1], CultureInfo.InvariantCulture), 0.0f);
				// The prefab itself was moved, so each clone starts at the parsed position; clones
				// are grouped under Level_Parent/Pieces.
				GameObject instance = Instantiate (list[name]);
				instance.transform.SetParent(GameObject.Find("Level_Parent/Pieces").transform);
			}
		}
	}

	/// <summary>
	/// Clears pickups and enemies, then rebuilds them from the level's parsed positions, taking
	/// rubis positions from the argument.
	/// </summary>
	private void destruction_reinstantiation_element(string pos_rubis){
		player.GetComponent<destroy>().destruct_tag("piece");
		player.GetComponent<destroy>().destruct_tag ("coins");
		player.GetComponent<destroy>().destruct_tag("ennemi");

		player.GetComponent<item_map>().destroy_send(player.GetComponent<item_map>().pos_piece, "piece");
		player.GetComponent<item_map>().destroy_send(player.GetComponent<item_map>().pos_coins, "coins");

		instance_element (pos_rubis, "Rubis");
		instance_element (cam.GetComponent<parsing_lvl> ().pos_coins, "piece pile");
		instance_element (cam.GetComponent<parsing_lvl> ().pos_big_coins, "grosse_piece_face");

		instance_element (cam.GetComponent<parsing_lvl> ().pos_robot, "robot");
		instance_element (cam.GetComponent<parsing_lvl> ().pos_spider, "spider copie");
	}

	/// <summary>
	/// Returns the level to its start: removes the key pickup, deletes saved piece and coin lists,
	/// and zeroes score and timer in prefs and on screen. It also spawns a new player at the start
	/// offset, closes the door and drops the key.
	/// </summary>
	private void reset_cam_engre_minute(){
		if (GameObject.Find ("key(Clone)") != null){
			Destroy (GameObject.Find ("key(Clone)"));
		}

		PlayerPrefs.DeleteKey (PlayerPrefs.GetString ("nameOfLevel") + "piece:");
		PlayerPrefs.DeleteKey (PlayerPrefs.GetString ("nameOfLevel") + "coins:");
		PlayerPrefs.SetInt (PlayerPrefs.GetString ("nameOfLevel") + "score:", 0);

		player.transform.position = new Vector3 (transform.position.x - pousser , transform.position.y - remonter , transform.position.z);
		Instantiate (player);
		player.GetComponent<update_info>().began = true;
		player.GetComponent<choice_update>().sur_plateform = false;
		player.GetComponent<item_map>().score = 0;

		cam.GetComponent<SaveAndLoad>().porte_open = false;

		PlayerPrefs.SetFloat (lvl_name + "millieme", 0 );
		PlayerPrefs.SetFloat (lvl_name+"centieme" , 0);
		PlayerPrefs.SetInt (lvl_name + "minute" ,0);
		text.GetComponent<timer>().set_centieme(0);
		text.GetComponent<timer>().set_millieme(0);
		text.GetComponent<timer>().set_minute (0);

		cam.GetComponent<Camera>().orthographicSize = 2.5f;
		cam.GetComponent<camera>().engrenage_ok = false;
		cam.GetComponent<camera>().player = player;

		player.GetComponent<item_map>().engrenages = false;
		player.GetComponent<item_map>().keys = false;
		GameObject.Find("key_img").GetComponent<cley_ok>().active(false);
		vertical.GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
		// Puts the vertical gauge, refilled above, 0.15 below the end door.
		vertical.transform.position = new Vector3 (porte_ended.transform.position.x, porte_ended.transform.position.y-0.15f, 0.0f);
		PlayerPrefs.SetString ("isDoorOpen", "FALSE");
	}

	public void restart_all(string pos_rubis){
		// Flymice go back to their origins before the door, items and player state are rebuilt.
		reset_flymouse ();
		instance_door ();
		destruction_reinstantiation_element (pos_rubis);
		reset_cam_engre_minute ();
	}

	public void reset_flymouse2(bool save){
		// Reset for each flymouse, so a match on one does not keep the next one dead.
		bool stays_dead = false;
		GameObject[] check_dead;
		string[] bdd = Regex.Split(PlayerPrefs.GetString (lvl_name + "flymouse:"), ":");
		check_dead = GameObject.FindGameObjectsWithTag("flymouse");
		foreach (GameObject check in check_dead) {
			if (check.GetComponent<flymouse> ().isDead) {
				// Only with save true are dead flymice listed in the saved "x,y:" text left dead;
				// otherwise every dead flymouse is revived.
				if(save){
					foreach(string b in bdd){
						string[] io = Regex.Split (b, ",");
						if(io.Length > 1){
							if (io [0] == check.GetComponent<flymouse>().origin.x.ToString (CultureInfo.InvariantCulture) && io [1] == check.GetComponent<flymouse>().origin.y.ToString (CultureInfo.InvariantCulture)) {
								stays_dead = true;
								break;
							}
						}
					}
				}
				if (!stays_dead) {
					check.GetComponent<flymouse> ().rebirth_flymouse ();
				}
				stays_dead = false;
			}
		}
	}
}
