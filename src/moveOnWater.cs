/*
 * Drives water movement from swipe input. moveWater reads the gesture code from input and sends it
 * to a branch: left and right swipes push the body and spin the wheel, a tap jumps through
 * WaterJump, and a down swipe hands off to ResetStats. The speed-up and turn counters are static,
 * so every instance shares them.
 */
using UnityEngine;

public class moveOnWater : MonoBehaviour {
	const int swape_gauche = 1;
	const int swape_droit = 2;
	const int swape_bas = 3;
	const int swape_haut = 4;
	const int tap = 5;
	/// <summary>
	/// These are static, so a value set through one instance is seen by all of them.
	/// </summary>
	private static int speedUpRight= 0;
	private static int speedUpLeft= 0;
	/// <summary>
	/// Nothing in this class resets turn, so moveFaster changes velocity for at most 26 calls in
	/// total.
	/// </summary>
	private static int turn= 0;

	private Rigidbody2D rigid;
	private choice_update choice;
	private input put;
	void Start(){
		choice = GetComponent<choice_update>();
		put = GetComponent<input>();
		rigid = GetComponent<Rigidbody2D> ();
	}

	public void setSpeedUpRight(int setSpeed){
		speedUpRight = setSpeed;
	}
	
	public void setSpeedUpLeft(int setSpeed){
		speedUpLeft = setSpeed;
	}

	public int getSpeedUpRight(){
		return speedUpRight;
	}
	
	public int getSpeedUpLeft(){
		return speedUpLeft;
	}

	/// <summary>
	/// With speedOnWater 2 and a leftward body, the velocity becomes (-3.5, 0) and vertical motion
	/// is dropped. A body with an x velocity of zero is left as it is, but both speed-ups are still
	/// cleared.
	/// </summary>
	public void moveFaster(float speedOnWater){
		if (GetComponent<Rigidbody2D>().velocity.x < 0) {
			print (turn);
			if(turn <= 25){
				turn ++;
				GetComponent<Rigidbody2D>().velocity = new Vector2(-1 * speedOnWater -1.5f, 0);
			}
		} else if (GetComponent<Rigidbody2D>().velocity.x > 0) {
			if(turn <= 25){
				turn ++;
				GetComponent<Rigidbody2D>().velocity = new Vector2(speedOnWater +1.5f, 0);
			}
		}
		speedUpLeft = 0;
		speedUpRight = 0;
	}

	//power et direction a double 
	private void PowerSwap(float Dirpower){
		GameObject.Find ("music").GetComponent<music> ().water_wheel ();
		rigid.AddForce (new Vector2 (Dirpower, 0));
		
		// The force from AddForce is applied at the next physics step, so clearing the velocity
		// here makes each swipe start from rest.
		if (rigid.velocity.x != 0) {
			rigid.velocity = new Vector2 (0, 0);
		}
		if (Dirpower > 0) {
			GetComponent<moving>().direction_droit();
		}else{
			GetComponent<moving>().direction_gauche();
		}
	}
	//appel casier pour mouvement
	public void moveWater(float speedOnWater){
		// general_input must run before put.number is read. The code for an up swipe (4) has no
		// branch and does nothing.
		choice.activ_plateform();
		put.general_input();
		if (put.number == swape_gauche) {//gauche
			// Child index 13 is expected to carry waterWheelRotation.
			transform.GetChild(13).GetComponent<waterWheelRotation>().rotate=true;
			transform.GetChild (13).GetComponent<waterWheelRotation> ().rota = 25f;
			PowerSwap(-250);
			
		} else if (put.number == swape_droit) {//droit
			PowerSwap(250);
			transform.GetChild (13).GetComponent<waterWheelRotation> ().rota = 25f;
			transform.GetChild(13).GetComponent<waterWheelRotation>().rotate=true;
		}else if (put.number == tap) {//tap
			// The jump follows the way the object faces, taken from the sign of localScale.x.
			if(transform.localScale.x > 0){
				GetComponent<WaterJump>().Jump(GetComponent<jumpForce>().GetWaterBoueeScphandreForce());
			} else {
				GetComponent<WaterJump>().Jump(-GetComponent<jumpForce>().GetWaterBoueeScphandreForce());
			}
			GetComponent<water_input>().onWater =false;
 		}else if (put.number == swape_bas) {//bas
			if (GetComponent<pouvoir>().scaphandre){
				GetComponent<input_poule>().divingSuit.enabled = true;
			}
			GetComponent<ResetStats>().MoveWater(rigid.velocity.x);
			GetComponent<water_input>().onWater = true;
 		}
	}

}
