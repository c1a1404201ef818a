/*
 * Button handler that calls triking on the "Main Camera" camera component, then destroys its own
 * object.
 */
using UnityEngine;

public class destroy_canvas : MonoBehaviour {

	public void sup_canvas(){
		GameObject.Find ("Main Camera").GetComponent<camera>().triking ();
		Destroy (gameObject);
	}
}
