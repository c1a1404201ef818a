using UnityEngine;
using System.Collections;

//script de propúlsion sous marine.
public class sous_marin : MonoBehaviour {

	public GameObject buble;

	//fonction lors de la désactivation de la propultion
	IEnumerator parachuteTimer(){
		
		// The loop waits 0.4 s at least once, so parachute is disabled for at least 0.4 s.
		float parachute_timer = Time.time;
		GetComponent<pouvoir> ().parachute = false;
		while (Time.time - parachute_timer < 0.4f){
			yield return new WaitForSeconds(0.4f);
		}
		GetComponent<pouvoir> ().parachute = true;
		print ("Coroutine finished");
	}

	//stoppe la propulsion sous marine.
	public void CheckStatsSousMarin(){
		// Does nothing unless submarine mode is active, so repeated calls are harmless.
		if (GetComponent<update_info> ().sous_marin) {
			// passe la poule a des coordonées optimales apres une propulsion (Evite de bloqué la poule dans le sol)
			GetComponent<moving>().jump(0,900);
			GetComponent<choice_update>().sur_plateform = false;
			GetComponent<choice_update>().activ_plateform ();
			StartCoroutine (parachuteTimer ());
			GetComponent<normal> ().reprise_etat_normal ();
			GetComponent<BoxCollider2D> ().enabled = true;

			// Player collider comes back on and the submarine collider goes off, the reverse of
			// activation.
			GameObject.Find ("subMarin").GetComponent<BoxCollider2D> ().enabled = false;

			//active le collider principal de la poule
			GetComponent<desact_sprite>().on();

			GameObject	bbles = GameObject.Find("bubbuleSubMarine");

			bbles.GetComponent<ParticleSystem>().Stop();
			// Facing direction selects which entrance check f_etat runs.
			if (transform.localScale.x < 0) {
				//post accident (scriptlevel1)
				//pour présager l'entrée dans le sus marin.
				GetComponent<f_etat>().checkForLeftEntrance();
			} else {
				GetComponent<f_etat>().checkForRightEntrance();
			}

			//quelques modifs physiques dont les possibles lignes provisoires.
			GetComponent<input>().resetRotate();
			gameObject.transform.rotation = Quaternion.Euler(0,0,0);
			GetComponent<update_info>().sous_marin = false;
			// Sets a timer field in f_etat one second ahead.
			GetComponent<f_etat>().subtimer = Time.time +1;
		}
	}
	//activation de la propulsion sous marine
	public void active_sous_marin(){
		// Without the submarine power, touching the limit kills the hen and shows the button.
		if (GetComponent<pouvoir>().sous_marin) {
			// Guard against re-entry while already propelling.
			if (!GetComponent<update_info>().sous_marin) {
				// petites modifs physiques.
				buble = GameObject.Find("bubbuleSubMarine");
				// Both branches are identical; bubble y rotation is zeroed either way.
				if(gameObject.transform.localScale.x < 0){
					buble.transform.eulerAngles = new Vector3(buble.transform.eulerAngles.x, 0,buble.transform.eulerAngles.z);
					GetComponent<input>().setOriginPos(gameObject.transform.localScale.x);
				}else {
					buble.transform.eulerAngles = new Vector3(buble.transform.eulerAngles.x, 0,buble.transform.eulerAngles.z);
					GetComponent<input>().setOriginPos(gameObject.transform.localScale.x);
				}
				buble.GetComponent<ParticleSystem>().Play();
				// Only one of the player and submarine colliders is enabled at a time.
				GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("subMarin").GetComponent<BoxCollider2D>().enabled = true;

				//os activés
				GetComponent<input_poule>().subMarin.enabled = true;
				GetComponent<update_info>().sous_marin = true;
				GetComponent<input_poule>().divingSuit.enabled = false;
				GetComponent<input_poule>().minijet.enabled = false;
				GetComponent<input_poule>().roue.enabled = false;

				GetComponent<input>().resetRotate();
				//desactivation des os au cas ou le scaphandre n'a pas été durpririé.
				GetComponent<water_input>().setIsDivingSuits(false);
				//desactivation des sprites.
				GetComponent<desact_sprite>().off();
				//Jouer le son de submarine engine.
				GameObject.Find("music").GetComponent<music>().sub_prop();
			}
		} else {
			//si la poule n'en a pas acces, on appelle la fonction pour la mort de la poule
			GetComponent<death>().deathAnim();
			// Requires a Main Camera with a button component.
			GameObject.Find("Main Camera").GetComponent<button>().active_button();
		}
	}

}
