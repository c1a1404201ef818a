/*
 * Deactivates its own GameObject when Desactivate is called.
 */
using UnityEngine;

public class desactivate : MonoBehaviour {

	public void Desactivate(){
		gameObject.SetActive(false);
	}
}
