/*
 * Declares empty Start and Update callbacks and holds no state.
 */
using UnityEngine;

public class gestion_save_ennemis : MonoBehaviour {
    void Start () {
		
	}
	
	void Update () {
		
	}
}
