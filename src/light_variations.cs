/*
 * Makes the light intensity ease toward max, then toward min, and back again; mode true means
 * heading toward min. A target counts as reached within 10% of it, because Lerp only approaches
 * it.
 */
using UnityEngine;

public class light_variations : MonoBehaviour {
	public float max;
	public float min;
	public float speed;
	public bool rand;
	public float min_speed;
	public float max_speed;
	bool mode;
	Light light_var;

	// Use this for initialization
	void Start () {
		light_var = GetComponent<Light> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (mode) {
			if (light_var.intensity > min + 0.1f * min)
				light_var.intensity = Mathf.Lerp (light_var.intensity, min, Time.deltaTime * speed);
			else
				mode = !mode;
		}
		else if (light_var.intensity < max - 0.1f * max)
			light_var.intensity = Mathf.Lerp (light_var.intensity, max, Time.deltaTime * speed);
		else
			mode = !mode;
		// With rand set, speed is redrawn every frame.
		if (rand)
			speed = Random.Range (min_speed, max_speed);
	}
}
