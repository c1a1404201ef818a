/*
 * Movement helpers that step one object toward another along x, y or both, meant to be polled each
 * frame: each call moves a little and returns true, and returns false once the target band is
 * reached. Steps are speed * deltaTime * 60, so speed is the distance per frame at 60 fps; at 30
 * fps each frame moves twice as far.
 */
using UnityEngine;

public class commun_anim : MonoBehaviour {

	private GameObject player;

	/// <summary>
	/// Target x is lieu's x minus inter, so a negative inter places the target to lieu's right.
	/// </summary>
	private float statues(float inter , GameObject lieu){
		return lieu.transform.position.x - inter;
	}

	private float statues_y(float inter , GameObject lieu){
		return lieu.transform.position.y - inter;
	}

	public bool first_move(GameObject move_pos, GameObject lieu, float speed_poule , bool left_pos){

        if (left_pos)
        {
			// Moving left stops at lieu.x + 0.4; moving right stops at lieu.x - 0.3.
			if (move_pos.transform.position.x > statues(-0.4f, lieu))
            {
				move_pos.transform.position = new Vector3(move_pos.transform.position.x - speed_poule * Time.deltaTime * 60, move_pos.transform.position.y, 0);
                return true;
            }
        }
        else
        {
			if (move_pos.transform.position.x < statues(0.3f, lieu))
            {
				move_pos.transform.position = new Vector3(move_pos.transform.position.x + speed_poule * Time.deltaTime * 60, move_pos.transform.position.y, 0);
                return true;
            }
        }

		return false;
    }

	public bool move_little(GameObject move_pos, GameObject lieu, float speed_poule , float  distance) {

        // Turns the object toward the target with a 0.25 dead zone. Positive scale beyond target +
        // 0.25, or negative scale below target - 0.25, flips the sign, so an overshoot under 0.25
        // does not turn it around.
        if (move_pos.transform.position.x > statues(distance , lieu) + 0.25f && move_pos.transform.localScale.x > 0 ||
			move_pos.transform.position.x < statues(distance , lieu) - 0.25f && move_pos.transform.localScale.x < 0)
        {
			move_pos.transform.localScale = new Vector3(-move_pos.transform.localScale.x, move_pos.transform.localScale.y, 1);
        }

		// Negative scale walks left down to lieu.x - distance; positive scale walks right up to
		// lieu.x + distance. Example: lieu.x 5, distance 0.015, object at 6 flips to negative,
		// walks left until x <= 4.985, then returns false.
		if (move_pos.transform.localScale.x < 0)
        {
			if (move_pos.transform.position.x > statues(distance , lieu))
            {
				move_pos.transform.position = new Vector3(move_pos.transform.position.x - speed_poule * Time.deltaTime * 60, move_pos.transform.position.y, 0);
                return true;
            }
        }
        else
        {
			if (move_pos.transform.position.x < statues(-distance , lieu))
            {
				move_pos.transform.position = new Vector3(move_pos.transform.position.x + speed_poule * Time.deltaTime * 60, move_pos.transform.position.y, 0);
                return true;
            }
        }

        return false;

    }

	public bool move_little_x(GameObject move_pos, GameObject lieu, float speed_poule , float  distance){

		// Direction comes from the entree component on lieu: directx false moves left to lieu.x -
		// distance, and true moves right to lieu.x + distance.
		if (!lieu.GetComponent<entree>().directx){
			if (move_pos.transform.position.x > statues(distance , lieu))
			{
				move_pos.transform.position = new Vector3(move_pos.transform.position.x - speed_poule * Time.deltaTime * 60, move_pos.transform.position.y, 0);
				return true;
			}
		}else{
			if (move_pos.transform.position.x < statues(-distance , lieu))
			{
				move_pos.transform.position = new Vector3(move_pos.transform.position.x + speed_poule * Time.deltaTime * 60, move_pos.transform.position.y, 0);
				return true;
			}
		}
       
		return false;

    }

	public bool move_little_y(GameObject move_pos, GameObject lieu, float speed_poule , float  distance){

		// Same as the x case, with entree.direct choosing down or up.
		if (!lieu.GetComponent<entree>().direct){
			if (move_pos.transform.position.y >  statues_y(distance , lieu)  )
			{
				move_pos.transform.position = new Vector3(move_pos.transform.position.x, move_pos.transform.position.y - speed_poule * Time.deltaTime *60, 0);
				return true;
			}
		}else{
			if (move_pos.transform.position.y <  statues_y(-distance , lieu) )
			{
				move_pos.transform.position = new Vector3(move_pos.transform.position.x,move_pos.transform.position.y + speed_poule * Time.deltaTime * 60, 0);
				return true;
			}
		}

		return false;

    }


	public  bool combi_( GameObject move_pos, GameObject lieu, float speed_poule , float  distance){

		int tab = 0;
		// Both axes are called on every call, so x and y advance in the same frame; the result is
		// false only when neither moved.
		if (!move_little_x (move_pos, lieu, speed_poule, distance)) {
			tab++;
		}
		if (!move_little_y (move_pos, lieu, speed_poule, distance)) {
			tab++;

		}

		if (tab == 2) {
			return false;
		}

		return true;
	
	}

	public void active_engrenage(){
			
	}

	public bool moving_is(GameObject move_pos, GameObject lieu, float speed_poule , bool is_big){
	
			if (first_move (move_pos, lieu, speed_poule,is_big)) 
			{
				return true;
			}

		return false;	
    }

}
