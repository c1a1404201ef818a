/*
 * Keeps the player's platform state in sync. While the grounded player clone touches this platform
 * it is recorded as the current platform, and the trigger stay and exit handlers tell the player
 * whether it is inside.
 */
using UnityEngine;

public class platcollision : MonoBehaviour {

	void OnCollisionStay2D (Collision2D col) //quand on touche une plateform
	{
		if (col.gameObject.name == "poule(Clone)") {                                                  
			if (col.gameObject.GetComponent<update_info>().surlesol == true) 
            {                               //on verifie que la poule est bien sur le sol
                col.gameObject.GetComponent<input_poule>().memo = gameObject;
				col.gameObject.GetComponent<choice_update>().sur_plateform = true;
				col.gameObject.GetComponent<minijp>().jetUtilisation = false;
			}
		}
        else if (col.gameObject.name == "subMarin")
        {
            // Once the submarine touches it, this platform stays a trigger, so later contacts pass
            // through.
            this.GetComponent<BoxCollider2D>().isTrigger = true;
        }
	}
	void OnTriggerStay2D (Collider2D col)
	{
		if (col.name == "poule(Clone)") {
			col.gameObject.GetComponent<update_info> ().exited = false;
		}

	}

	void OnTriggerExit2D (Collider2D col) 
	{

		if (col.name == "poule(Clone)") {
			col.gameObject.GetComponent<update_info>().exited = true;
		
		}
	}


}
