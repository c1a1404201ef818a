/*
 * Plays the first-time intro and restores the title screen when it ends. Launch_Intro starts the
 * Intro animator only if delay_of.is_done is false, then deactivates this object's parent after
 * 0.05 seconds. The play_* methods share the component's AudioSources: index 0 carries ambience
 * and effects and index 1 carries music, so at least two AudioSources are required. Intro_done
 * hides this object, reactivates Camera_1 without its Animation child, marks delay_of done and
 * shows the title screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class first_time_intro : MonoBehaviour {

	public AudioClip grillons;
	public AudioClip spider;
	public AudioClip poule;
	public AudioClip thunder;
	public AudioClip rain;
	public AudioClip music;

	GameObject cam;
	GameObject tap;
	GameObject tap2;
	AudioSource[] audio_var;

	void Awake(){
		audio_var = GetComponents<AudioSource>();
		tap = GameObject.Find("Canvas/cool");
		tap2 = GameObject.Find("Canvas/tap");
		cam = GameObject.Find("Camera_1");
	}

	public void Intro_done(){
		gameObject.SetActive(false);
		cam.SetActive(true);
		cam.transform.Find("Animation").gameObject.SetActive(false);
		cam.GetComponent<delay_of>().is_done = true;
		tap2.transform.Find("Ecran_Titre").gameObject.SetActive(true);
		tap2.GetComponent<Image>().enabled = true;
	}

	public void Launch_Intro(){
		tap.SetActive(true);
		if (!cam.GetComponent<delay_of>().is_done){
			GameObject.Find("Intro").GetComponent<Animator>().enabled = true;
			StartCoroutine(Desactivate_obj(transform.parent.gameObject, false));
		}
	}

	public void play_music(){
		audio_var[1].PlayOneShot(music, 0.3f);
	}

	public void play_grillon(){
		// Assigning clip and calling Play replaces the current ambience, while PlayOneShot in the
		// effect methods layers sounds over it.
		audio_var[0].clip = grillons;
		audio_var[0].Play();
	}

	public void play_rain(){
		audio_var[0].clip = rain;
		audio_var[0].Play();
	}

	public void play_spider(){
		audio_var[0].PlayOneShot(spider);
	}

	public void play_poule(){
		audio_var[0].PlayOneShot(poule);
	}

	public void play_thunder(){
		audio_var[0].PlayOneShot(thunder);
	}

	/// <summary>
	/// Waits 0.05 seconds before setting obj's active state to mode.
	/// </summary>
	IEnumerator Desactivate_obj(GameObject obj, bool mode){
		yield return new WaitForSeconds(0.05f);
		obj.SetActive(mode);
	}
}
