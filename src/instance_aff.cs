/*
 * Power-up pickup for eight fixed levels. Start reads the level name from PlayerPrefs and shows
 * the matching sprite. On the player's first touch it grants that level's pouvoir flag, then
 * reports the achievement, plays a sound, opens an info canvas, and marks and saves a checkpoint.
 * The pickup destroys itself on any player touch, granted or not.
 */
using UnityEngine;

public class instance_aff : MonoBehaviour
{
	/// <summary>
	/// Level name, read once in Start and reused for every check.
	/// </summary>
	string memo;
	GameObject cam;
	public Sprite powerDown = new Sprite();
	public Sprite powerParachute = new Sprite();
	public Sprite powerMud = new Sprite();
	public Sprite powerJetPack = new Sprite();
	public Sprite powerDivingSuit = new Sprite();
	public Sprite powerMudWheel = new Sprite();
	public Sprite powerSubmarine = new Sprite();
	public Sprite powerDoubleJump = new Sprite();
	// Use this for initialization
	void Start (){
		memo = PlayerPrefs.GetString("nameOfLevel");
		cam = GameObject.Find("Main Camera");
		// A level name outside these eight leaves the sprite as it was and grants nothing.
		if (memo == "level 3")
			GetComponent<SpriteRenderer>().sprite = powerDown;
		if (memo == "level 10")
			GetComponent<SpriteRenderer>().sprite = powerParachute;
		if (memo == "level 15")
			GetComponent<SpriteRenderer>().sprite = powerMud;
		if (memo == "level 25")
			GetComponent<SpriteRenderer>().sprite = powerMudWheel;
		if (memo == "level 35")
			GetComponent<SpriteRenderer>().sprite = powerDivingSuit;
		if (memo == "level 50")
			GetComponent<SpriteRenderer>().sprite = powerDoubleJump;
		if (memo == "level 60")
			GetComponent<SpriteRenderer>().sprite = powerSubmarine;
		if (memo == "level 70")
			GetComponent<SpriteRenderer>().sprite = powerJetPack;
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.name == "poule(Clone)") {
			// The pouvoir flag keeps a power from being granted twice; with the flag already set,
			// only the destroy below runs.
			if (memo == "level 3" && !(other.gameObject.GetComponent<pouvoir>().swape_bas)) {
				// In Unity's Social API, progress 100 reports the achievement as complete; the
				// callback only logs.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_3",100.0,(bool success) => {
					print("power 3 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				// Loads the named prefab from a Resources folder and spawns it.
				Instantiate(Resources.Load("descendre_canvas"));
				other.gameObject.GetComponent<pouvoir>().swape_bas = true;
				// The key is the level name plus "checkpoint_type", for example "level
				// 3checkpoint_type", set to 1.
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				// The flag and checkpoint type are already set when the camera's SaveAndLoad runs
				// Saves and then pos_player.
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 10" && !(other.gameObject.GetComponent<pouvoir>().parachute)) {
				// The same sequence for the parachute flag and canvas.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_10",100.0,(bool success) => {
					print("power 10 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("parachute_canvas"));
				other.gameObject.GetComponent<pouvoir>().parachute = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 15" && !(other.gameObject.GetComponent<pouvoir>().bouee)) {
				// The same sequence for the bouee flag.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_15",100.0,(bool success) => {
					print("power 15 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("bouee_canvas"));
				other.gameObject.GetComponent<pouvoir>().bouee = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 25" && !(other.gameObject.GetComponent<pouvoir>().roue_palmer)) {
				// The same sequence for the roue_palmer flag and the palme canvas.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_25",100.0,(bool success) => {
					print("power 25 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("palme_canvas"));
				other.gameObject.GetComponent<pouvoir>().roue_palmer = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 35" && !(other.gameObject.GetComponent<pouvoir>().scaphandre)) {
				// The same sequence for the scaphandre flag.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_35",100.0,(bool success) => {
					print("power 35 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("scaphandre_canvas"));
				other.gameObject.GetComponent<pouvoir>().scaphandre = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 50" && !(other.gameObject.GetComponent<pouvoir>().saut_boster)) {
				// The same sequence for the saut_boster flag and the saut canvas.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_50",100.0,(bool success) => {
					print("power 50 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("saut_canvas"));
				other.gameObject.GetComponent<pouvoir>().saut_boster = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 60" && !(other.gameObject.GetComponent<pouvoir>().sous_marin)) {
				// The same sequence for the sous_marin flag.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_60",100.0,(bool success) => {
					print("power 60 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("sous_marin_canvas"));
				other.gameObject.GetComponent<pouvoir>().sous_marin = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			else if (memo == "level 70" && !(other.gameObject.GetComponent<pouvoir>().jet_pack)) {
				// The same sequence for the jet_pack flag and the jetpack canvas.
				Social.ReportProgress("ACHIEVEMENT_ID_POWER_70",100.0,(bool success) => {
					print("power 70 achiev");
				});
				GameObject.Find("music").GetComponent<music>().power_take();
				Instantiate(Resources.Load("jetpack_canvas"));
				other.gameObject.GetComponent<pouvoir>().jet_pack = true;
				PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel")+"checkpoint_type",1);
				cam.GetComponent<SaveAndLoad>().Saves();
				cam.GetComponent<SaveAndLoad>().pos_player();
			}
			// Any player touch reaches this, so an already-owned power still removes the pickup.
			Destroy(gameObject);
		}
	}
}
