using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour {
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the object goes the frame its last child leaves.
        if (transform.childCount == 0)
            Destroy (gameObject);
	}
}
