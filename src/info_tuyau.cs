/*
 * Turns the player inside a pipe. When a player in tube mode with a matching vert flag passes, the
 * object's exact clone name sets move_tuyau's delay and direction, and sideways arrows also flip
 * the player's facing. analyse is then called, and a turn sound plays if the direction code
 * changed.
 */
using UnityEngine;

public class info_tuyau : MonoBehaviour {
	public bool vert;
	private int haut = 1;
	private int bas = 2;
	private int droite = 3;
	private int gauche = 4;
	/// <summary>
	/// Step delays handed to move_tuyau: 0.035 for vertical arrows and 0.037 for horizontal ones.
	/// </summary>
	private float vertical = 0.035f;
	private float horizontal = 0.037f;
	/// <summary>
	/// True only for names without "_v", so the "_o" names are checked, otherwise the "_v" ones; an
	/// unmatched name leaves delay and info as they were.
	/// </summary>
	bool valide = false;
	int save;

	void Start () {
		if (gameObject.name.IndexOf("_v") == -1) {
			vert = false;
			valide = true;
		} else
			vert = true;
	}
	void choice(GameObject jet){
		move_tuyau mov = jet.GetComponent<move_tuyau> ();
		// The previous code is compared after analyse runs. For example, code 3 becoming 1 plays
		// the turn sound, while 3 staying 3 is silent.
		save = mov.info;
		if (valide == true) {
			if (gameObject.name == "tuyau_fleche_haut_o(Clone)") {
				mov.delay = vertical;
				mov.info = haut;
			} else if (gameObject.name == "tuyau_fleche_bas_o(Clone)") {
				mov.delay = vertical;
				mov.info = bas;
			}
			else if (gameObject.name == "tuyau_fleche_droite_o(Clone)") {
				mov.delay = horizontal;
				mov.info = droite;
				jet.GetComponent<moving>().direction_droit();
			}
			else if (gameObject.name == "tuyau_fleche_gauche_o(Clone)") {
				mov.delay = horizontal;
				mov.info = gauche;
				jet.GetComponent<moving>().direction_gauche();
			}
			mov.analyse ();
			if (save != mov.info)
				GameObject.Find ("music").GetComponent<music> ().tuyau_turn ();
		}
		else {
			if (gameObject.name == "tuyau_fleche_haut_v(Clone)") {
				mov.delay = vertical;
				mov.info = haut;
			} else if (gameObject.name == "tuyau_fleche_bas_v(Clone)") {
				mov.info = bas;
				mov.delay = vertical;
			}
			else if (gameObject.name == "tuyau_fleche_droite_v(Clone)") {
				mov.delay = horizontal;
				mov.info = droite;
				jet.GetComponent<moving>().direction_droit();
			}
			else if (gameObject.name == "tuyau_fleche_gauche_v(Clone)") {
				mov.delay = horizontal;
				mov.info = gauche;
				jet.GetComponent<moving>().direction_gauche();
			}
			mov.analyse ();
			if (save != mov.info)
				GameObject.Find ("music").GetComponent<music> ().tuyau_turn ();
		}
	}
	void OnTriggerEnter2D(Collider2D jet){
		if (jet.gameObject.name == "poule(Clone)" && jet.GetComponent<update_info>().tube == true && vert == jet.GetComponent<move_tuyau>().vert) {
			choice (jet.gameObject);
		}
	}
}
