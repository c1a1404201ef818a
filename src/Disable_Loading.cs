/*
 * Once the camera reports finish, keeps the "Load" object active exactly while this canvas is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Disable_Loading : MonoBehaviour {

	Canvas canvas;
	GameObject load;

	cameraBounding cam;

	void Start () {
		canvas = GetComponent<Canvas>();
		load = GameObject.Find("Load");
		cam = GameObject.Find("Main Camera").GetComponent<cameraBounding>();
	}
	
	void LateUpdate () {
		if (cam.finish){
			load.SetActive(canvas.enabled);
		}
	}
}
