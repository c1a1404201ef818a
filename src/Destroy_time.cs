/*
 * Accumulates frame time and, once timer seconds pass, destroys or deactivates its GameObject as
 * destroy selects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class Destroy_time : MonoBehaviour {

	float time;
	public float timer;
	public bool destroy = true;

    void Update () 
	{
		time += Time.deltaTime;

		if (time >= timer)
        {
			// Resetting lets a deactivated object count a fresh interval when it is re-enabled.
			time = 0;
			if (destroy)
				Destroy (gameObject);
			else
				gameObject.SetActive (false);
		}
	}

}
