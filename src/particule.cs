/*
 * Plays the particle system of the assigned ennemis_dead object when dead_ennemis is called.
 */
using UnityEngine;

public class particule : MonoBehaviour {

	public GameObject ennemis_dead;

	public void dead_ennemis(){
		ennemis_dead.GetComponent<ParticleSystem> ().Play ();
	}

}
