/*
 * Handles a tap under water: it restores the normal state, faces and launches the object using the
 * sign of DirPower, then stops and hides the water wheel and clears both speed-up values on
 * moveOnWater.
 */
using UnityEngine;

//gestion du tap sous l'eau
public class WaterJump : MonoBehaviour {

	normal s_normal;
	moving s_moving;
	water_input s_water_input;
	input_poule s_input;
	moveOnWater s_move_on_water;

	void Start(){
		s_normal = GetComponent<normal>();
		s_moving = GetComponent<moving> ();
		s_water_input = GetComponent<water_input> ();
		s_input = GetComponent<input_poule>();
		s_move_on_water = GetComponent<moveOnWater> ();
	}

	//appel relative au tap touch
	public void Jump(float DirPower){
		s_normal.reprise_etat_normal();
		// A DirPower of zero counts as left.
		if (DirPower > 0) {
			s_moving.direction_droit();
		}else{
			s_moving.direction_gauche();
		}
		s_moving.jump(DirPower, 800);
		s_water_input.speedWheel = 0 ;
		s_input.waterWheel.enabled = false;
		s_move_on_water.setSpeedUpLeft(0);
		s_move_on_water.setSpeedUpRight(0);
	}
}
