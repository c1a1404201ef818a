using UnityEngine;

/// <summary>
/// Empty component. It may only serve to tag an object.
/// </summary>
public class LevelRef : MonoBehaviour {


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
