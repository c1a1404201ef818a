using UnityEngine;

//empeche la poule de dépasser des limites lors de la propultion sous marine
public class limitSub : MonoBehaviour {

	/// <summary>
	/// Fires when any collider leaves this trigger; only the player clone, exiting more than 0.3
	/// units below the trigger, starts submarine propulsion.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.name == "poule(Clone)") {
			// on vas que la poule sort du radar des limites superieures
			if(col.transform.position.y < transform.position.y- 0.3f){
				col.gameObject.GetComponent<sous_marin> ().active_sous_marin ();
			}
		}
	}
}
