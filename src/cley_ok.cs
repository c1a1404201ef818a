using UnityEngine;

// script du cadenas sur le panel bonus pour valider que la clée a bien été récupérée par la poule.
public class cley_ok : MonoBehaviour {

	GameObject player;
	public void Start () {
		// The lock image stays hidden until active(true) shows it.
		GetComponent<UnityEngine.UI.Image>().enabled = false;
	}
	
	public void active(bool value){
		GetComponent<UnityEngine.UI.Image>().enabled = value;
	}
}
