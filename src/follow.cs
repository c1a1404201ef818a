using UnityEngine;

public class follow : MonoBehaviour {

	Transform camera_var;

	public Transform obj;
	public bool fol_obj;


	// Use this for initialization
	void Start () {
		if (!fol_obj){
			camera_var = Camera.main.transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (fol_obj){
			transform.position = obj.transform.position;
		}
		else {
			// Eases toward a point 2 units above the camera. Assigning a Vector2 sets z to 0.
			transform.position = Vector2.Lerp(transform.position, new Vector2(camera_var.position.x, camera_var.position.y + 2f), Time.deltaTime * 3);
		}
	}
}
