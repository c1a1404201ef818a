using UnityEngine;

/// <summary>
/// Has no behaviour; any effect comes from other components on its object.
/// </summary>
public class araignee_death : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
