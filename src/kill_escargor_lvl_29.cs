/*
 * Enables and plays "Escargot" on the first animator if it is disabled, otherwise on the second;
 * play_sound starts the attached AudioSource.
 */
using UnityEngine;

public class kill_escargor_lvl_29 : MonoBehaviour {
	public Animator escargor_1;
	public Animator escargor_2;

	public void kill_escargor(){
		if (!escargor_1.enabled) {
			escargor_1.enabled = true;
			escargor_1.Play ("Escargot");
		} else {
			escargor_2.enabled = true;
			escargor_2.Play ("Escargot");
		}
	}

	public void play_sound(){
		GetComponent<AudioSource>().Play();
	}
}
