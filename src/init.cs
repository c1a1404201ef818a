/*
 * At scene start, calls Start on the pont_levi of every object tagged "engrenage", running their
 * setup from here.
 */
using UnityEngine;

public class init : MonoBehaviour {
	private GameObject[] tag_var;

	private void Start(){
		init_engre ("engrenage");
	}

	public void init_engre(string name){
		tag_var = GameObject.FindGameObjectsWithTag (name);
		for ( int i = 0; i < tag_var.Length; i++) {
			tag_var [i].GetComponent<pont_levi> ().Start ();
		}
	}
}
