using UnityEngine;

public class mains : MonoBehaviour {
	Transform poule;
	update_info upd_i;
	float anim;
	// Use this for initialization
	void Start () {
		poule = GameObject.Find ("poule(Clone)").transform;
		upd_i = poule.GetComponent<update_info> ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(poule.position.x + 0.2f, poule.position.y + 0.1f + anim, 1);
		// anim runs 0 to 1 every two thirds of a second, bobbing the sprite upward.
		anim = (anim + 1.5f * Time.deltaTime) % 1;
		if (upd_i.death)
			Destroy (gameObject);
	}
}
