/*
 * Moves the player into and out of pipe travel. An eligible player clone that enters gets a
 * direction code, frozen physics and the tube flag, and Update then polls combi_ until it returns
 * false. A player already in a pipe whose vert flag differs from this mouth's is ejected with
 * restored physics and a push, which starts a 0.2 s cooldown.
 */
using UnityEngine;

public class entree : MonoBehaviour {
	/// <summary>
	/// Direction codes written to move_tuyau.info; info_tuyau uses the same values.
	/// </summary>
	private int haut = 1;
	private int bas = 2;
	private int droite = 3;
	private int gauche = 4;
	public bool activate;
	public GameObject player;
	public bool direct;
	public bool directx;
	public bool vert;
	/// <summary>
	/// Seconds left before another entry is accepted; set to 0.2 on each exit and counted down in
	/// Update.
	/// </summary>
	float stopping = 0f;

	void Start () {
		// A name containing "_v" marks a vertical mouth. Entry copies this flag to
		// move_tuyau.vert, and only a mouth with the other flag ejects the player.
		if (gameObject.name.IndexOf("_v") == -1) {
			vert = false;
		} else
			vert = true;
	}
	public void physical_poule(GameObject player){
		player.GetComponent<Rigidbody2D> ().mass = 0;
		player.GetComponent<Rigidbody2D> ().gravityScale = 0;
		player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		player.GetComponent<player_sprite> ().desactiv_bloquer();
	}
	void OnTriggerEnter2D(Collider2D jet){
		if (jet.gameObject.name == "poule(Clone)" && !jet.GetComponent<update_info>().stop && !jet.GetComponent<update_info>().tube && stopping <= 0) {
			if (gameObject.name == "tube_entree_IN_O(Clone)") {
			jet.GetComponent<move_tuyau> ().vert = vert;
			} else {
				jet.GetComponent<move_tuyau>().vert = vert;
			}
			// rotation.z is a quaternion component, so only its sign decides here: negative gives
			// haut and positive gives bas. With no rotation, an x scale of 1 gives gauche and -1
			// gives droite, and any other scale keeps the previous code.
			if (gameObject.transform.rotation.z < 0)
				jet.GetComponent<move_tuyau> ().info = haut;
			else if (gameObject.transform.rotation.z > 0)
				jet.GetComponent<move_tuyau> ().info = bas;
			else if (gameObject.transform.rotation.z == 90)
				jet.GetComponent<move_tuyau> ().info = haut;
			else if (gameObject.transform.localScale.x == 1)
				jet.GetComponent<move_tuyau> ().info = gauche;
			else if (gameObject.transform.localScale.x == -1)
				jet.GetComponent<move_tuyau> ().info = droite;
			player = jet.gameObject;
			jet.GetComponent<update_info>().animate = true;
			activate = true;
			// Records the side the player came from: player y 3 against mouth y 5 gives direct
			// true, and equal coordinates count as above or right.
			if (player.transform.position.y >= transform.position.y)
				direct = false;
			else
				direct = true;
			if (player.transform.position.x >= transform.position.x)
				directx = false;
			else
				directx = true;
			physical_poule (jet.gameObject);
			jet.gameObject.GetComponent<minijp> ().jetUtilisation = false;
			jet.GetComponent<update_info> ().tube = true;
			GameObject.Find ("music").GetComponent<music> ().tuyau_in ();
			GameObject.Find("ambient").GetComponent<ambient>().tuyauAmbient();
		} else if (jet.gameObject.name == "poule(Clone)" && jet.GetComponent<update_info> ().tube && jet.GetComponent<move_tuyau> ().vert != vert) {
			jet.GetComponent<normal>().reprise_etat_normal();
			GameObject.Find ("music").GetComponent<music> ().tuyau_out ();
			jet.GetComponent<Rigidbody2D> ().mass = 2;
			jet.GetComponent<Rigidbody2D> ().gravityScale = 3;
			jet.GetComponent<update_info> ().tube = false;
			jet.GetComponent<choice_update> ().sur_plateform = false;
			// Exit push follows the stored code. Haut jumps 950 upward and sets stop, and bas only
			// sets stop. Sideways exits get a force of 1520 under water or 420 otherwise, plus a
			// facing change.
			if (jet.GetComponent<move_tuyau> ().info == haut) {
				jet.GetComponent<moving> ().jump (0, 950);
				jet.GetComponent<update_info> ().stop = true;
			}
			else if (jet.GetComponent<move_tuyau> ().info == bas) {
				jet.GetComponent<update_info> ().stop = true;
			}
			else if (jet.GetComponent<move_tuyau> ().info == gauche) {
				if (jet.GetComponent<water_info>().sous_leau)
					jet.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-1520, 0));
				else
					jet.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-420, 0));
				jet.GetComponent<moving> ().direction_gauche ();
			}
			else if (jet.GetComponent<move_tuyau> ().info == droite) {
				if (jet.GetComponent<water_info>().sous_leau)
					jet.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (1520, 0));
				else
					jet.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (420, 0));
				jet.GetComponent<moving> ().direction_droit ();
			}
		GameObject.Find("ambient").GetComponent<ambient>().stopsound();
		GameObject.Find("ambient").GetComponent<ambient>().water_out();
			stopping = 0.2f;
		}
	}
	void Update () {
		if (stopping > 0) {
			// During the first 0.05 s of the cooldown nothing happens; after that the player's
			// tube and sur_plateform flags are cleared every frame.
			if (player && stopping < 0.15f) {
				player.GetComponent<update_info> ().tube = false;
				player.GetComponent<choice_update> ().sur_plateform = false;
			}
			stopping -= Time.deltaTime % 60;
		}
		if (activate == false)
			return;
		else {
				// Once combi_ returns false, the mouth's x scale is handed to move_tuyau and
				// polling stops.
				if (player.GetComponent<commun_anim> ().combi_ (player, gameObject, 0.05f, 0) == false) {
					player.GetComponent<move_tuyau> ().scale = gameObject.transform.localScale.x;
					player.GetComponent<update_info> ().tube = true;
					player.GetComponent<update_info> ().animate = false;
					activate = false;
				}
		}
	}
}
