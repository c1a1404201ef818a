/*
 * Slides a pipe object 0.1 units per gestion call in the direction coded by new_info: 1 up, 2
 * down, 3 right, 4 left. The sideways offset comes from angle, which analyse sets to zero. Before
 * info takes effect, delay counts down by 0.015 per call.
 */
using UnityEngine;

public class move_tuyau : MonoBehaviour {
	public int info;
	public float delay;
	public float new_info;
	public float scale;
	public float rotation;
	public bool vert;
	private float angle;

	private int haut = 1;
	private int bas = 2;
	private int droite = 3;
	private int gauche = 4;
	private float vitesse = 0.1f;

	private void fleche_haut(){
		transform.Translate (angle, vitesse, 0);
	}

	private void fleche_droite(){
		transform.Translate (vitesse, angle, 0);
	}

	private void fleche_gauche(){
		transform.Translate (-vitesse, angle, 0);
	}

	private void fleche_bas(){
		transform.Translate (angle, -vitesse, 0);
	}

	private void droite_e(){
		transform.Translate (vitesse, angle, 0);
	}

	private void gauche_e(){
		transform.Translate (-vitesse, angle, 0);
	}

	private void haut_e(){
		transform.Translate (0, vitesse, 0);
	}

	private void bas_e(){
		transform.Translate (0, -vitesse, 0);
	}
		
	public void analyse(){
		angle = 0;
	}
		
	/// <summary>
	/// While delay is positive, new_info keeps its previous value, and a value of 0 moves nothing.
	/// A delay of 0.15 therefore holds for about ten calls before info applies. Values outside 1–4
	/// never move the object.
	/// </summary>
	public void gestion(){
		if (delay > 0) {
			delay -= 0.015f;
		} else {
			new_info= info;
		}
		if (new_info == haut){
			fleche_haut();
		}
		else if (new_info == bas){
			fleche_bas();
		}
		else if (new_info == gauche){
			fleche_gauche();
		}
		else if (new_info == droite){
			fleche_droite();
		}
	}
}
