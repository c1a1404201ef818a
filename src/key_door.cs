/*
 * Turns a door into a barrier for the object named "poule(Clone)". Without a key, touching the
 * unrotated door flips the object's speed and facing. Contact held over five callbacks pushes it
 * back 0.2 and flips it again. With a key, the door plays the unlock sound, marks the door open in
 * SaveAndLoad and shrinks away before being destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class key_door : MonoBehaviour {
	private float timer;
	private GameObject cam;
	/// <summary>
	/// Counts consecutive OnCollisionStay2D calls with the player; reset to 0 on exit.
	/// </summary>
	private int count;
	// Use this for initialization
	void Start () {
		timer = Time.time;
		cam = GameObject.Find("Main Camera");
		count = 0;
	}

	void reverse_velo_scale(GameObject element){
		// Guard against double flips: after a flip, timer is set two frames ahead, so calls in the
		// next frame or so are ignored instead of undoing the turn.
		if (timer < Time.time) {	
			Vector3 localScale = new Vector3 (element.transform.localScale.x * -1, element.transform.localScale.y, element.transform.localScale.z);
			element.GetComponent<update_info>().vitesse *=  -1;
			element.transform.localScale = localScale;	
			timer = Time.time + 2 * Time.deltaTime;
		}
	}

	IEnumerator Destroy_door(){
		// The collider is turned off first so the shrinking door no longer blocks or re-triggers
		// collisions.
		GetComponent<PolygonCollider2D>().enabled = false;
		while( (transform.localScale - Vector3.zero).sqrMagnitude > 0.01f){
			// The step grows as the scale shrinks. For a scale of (1,1,1), the x,y distance is
			// about 1.41, so with deltaTime 0.016 the step is about 0.068. Lerp clamps steps above
			// 1. The loop stops once the scale's length is 0.1 or less.
			float speed = ((Time.deltaTime * 6) / Vector2.Distance(transform.localScale, Vector3.zero));
			transform.localScale = Vector3.Lerp (transform.localScale, Vector3.zero, speed);
			yield return 0 ;
		}
		Destroy (gameObject);
		yield return null;
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.name == "poule(Clone)"){
			if (col.gameObject.GetComponent<item_map> ().keys == false) {
				// Only when the rotation quaternion's z component is zero. Otherwise a keyless
				// player passes through the second check without effect.
				if(transform.rotation.z == 0){
					reverse_velo_scale (col.gameObject);
					return ;
				}
			}
			if (col.gameObject.GetComponent<item_map>().keys == true) {
				GameObject.Find("music").GetComponent<music>().unlock_door ();
				cam.GetComponent<SaveAndLoad> ().porte_open = true;
				StartCoroutine (Destroy_door ());
			}
		}
	}
	void OnCollisionStay2D(Collision2D col){
		if (col.gameObject.name == "poule(Clone)"){
			count++;
			if (count >= 5){
				if (transform.rotation.z == 0){
					// Moves the player 0.2 opposite its facing: x-scale positive subtracts 0.2,
					// negative adds it.
					col.transform.position = new Vector3 (col.transform.localPosition.x - ((col.transform.localScale.x > 0)?0.2f:-0.2f), col.transform.position.y, col.transform.position.z);
					reverse_velo_scale (col.gameObject);
				}	
			}
		}
	}
	void OnCollisionExit2D(Collision2D obj){
		if (obj.gameObject.name == "poule(Clone)"){
			count = 0;
		}
	}
}
