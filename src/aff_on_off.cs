using UnityEngine;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class aff_on_off : MonoBehaviour {


	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
