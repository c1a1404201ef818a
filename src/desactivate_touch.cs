/*
 * Enables touchcount exactly while the canvas two levels up is disabled, leaving it alone while
 * touch.is_waiting is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class desactivate_touch : MonoBehaviour {

	Canvas canvas;
	touchcount touch;

	void Start(){
		canvas = transform.parent.parent.gameObject.GetComponent<Canvas>();
		touch = GameObject.Find("MainCamera").GetComponent<touchcount>();
	}

	void LateUpdate(){
		if (!touch.is_waiting)
			touch.enabled = !canvas.enabled;
	}

}
