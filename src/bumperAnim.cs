/*
 * Bounces "poule(Clone)" off a bumper whose detector is named "detectMono" or "detectMulti".
 * Entering contact sets the player's input.touchBumper after about 0.01 s and clears it 0.1 s
 * later, through two chained coroutines. During contact, at most once per 0.6 s, it plays the
 * bumper sound and the parent animation and launches the player upward.
 */
using UnityEngine;
using System.Collections;

public class bumperAnim : MonoBehaviour {


	private GameObject music ;
	/// <summary>
	/// Time.time of the last bounce; setting it in Start also blocks bounces for the first 0.6 s.
	/// </summary>
	private float timer;
	private float bumpTime ;


	// Use this for initialization
	void Start () {
		this.timer = Time.time;
		music = GameObject.Find ("music");
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.name == "poule(Clone)") {
			if (this.gameObject.name == "detectMulti" || this.gameObject.name == "detectMono") {
				StartCoroutine(setBump(col));
			}
		
		}
	}
	IEnumerator setBump(Collision2D col){
		float bumpTime = 0;
		while(bumpTime < 0.01f){
			bumpTime+=Time.deltaTime;

			yield return 0;
		}
		col.gameObject.GetComponent<input>().touchBumper = true;
		StartCoroutine(unsetBump(col));
		yield return null;
	}

	IEnumerator unsetBump(Collision2D col){
		float bumpTime = 0;
		while(bumpTime < 0.1f){
			bumpTime+=Time.deltaTime;
			yield return 0;
		}
		col.gameObject.GetComponent<input>().touchBumper = false;
		yield return null;
	}



	void OnCollisionStay2D(Collision2D col){
		if (col.gameObject.name == "poule(Clone)") {
			col.gameObject.GetComponent<input_poule>().minijet_use = false;
			if (col.gameObject.GetComponent<water_info> ().sous_leau) {
				col.gameObject.GetComponent<scaphandre> ().SpeedZero ();
			}
			// Cooldown example: with timer at 10.0, contact at 10.5 does nothing, while contact at
			// 10.7 bounces and moves timer to 10.7.
			if (this.gameObject.name == "detectMono" && Time.time > timer + 0.6f) {
				timer = Time.time;

				music.GetComponent<music>().bumper();
				transform.parent.GetComponent<Animation> ().Play ();

				// Under water without the diving suit the launch is weaker: 900 here and 1000 for
				// detectMulti, against 1250 otherwise.
				if (!col.gameObject.GetComponent<pouvoir> ().scaphandre && col.gameObject.GetComponent<water_info> ().sous_leau) {
					col.gameObject.GetComponent<moving> ().jump (0f, 900f);
			
				} else {
					col.gameObject.GetComponent<moving> ().jump (0f, 1250f);
				}
			
			} else if (this.gameObject.name == "detectMulti" && Time.time > timer + 0.6f) {
				timer = Time.time;

				music.GetComponent<music>().bumper();
				transform.parent.GetComponent<Animation> ().Play ();
				if (!col.gameObject.GetComponent<pouvoir> ().scaphandre && col.gameObject.GetComponent<water_info> ().sous_leau) {
					col.gameObject.GetComponent<moving> ().jump (0f, 1000f);
	
				} else {
					col.gameObject.GetComponent<moving> ().jump (0f, 1250f);
				}

			}

			col.gameObject.GetComponent<minijp>().jetUtilisation = false;
		}
	}
}
