/*
 * Shows a collected/total counter for objects tagged "ampoule" in this object's Text.
 * found_new_info refreshes it, taking the collected count from the item_map on "poule(Clone)" and,
 * when the "compass" preference exists, passing the tagged objects to the compass; Start must run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
public class ampoule_print : MonoBehaviour {
	int nb;
	int recup;
	GameObject [] ampoule;
	Text text;
	Compas_Behaviour compas;
	public ampoule_print(){

	}
	void Start () {
		compas = GameObject.Find ("Main Camera/Compas").GetComponent<Compas_Behaviour> ();
		text = GetComponent<Text>();
	}
	public void found_new_info(){
		ampoule = GameObject.FindGameObjectsWithTag ("ampoule");
		nb = ampoule.Length;

        if (GameObject.Find("poule(Clone)"))
        {
            // When "poule(Clone)" is absent, recup keeps its last value, so the counter shows the
            // previous collected count.
            recup = GameObject.Find("poule(Clone)").GetComponent<item_map>().getAmpoule();
            if (PlayerPrefs.HasKey("compass"))
                compas.Set_Compas(ampoule, GameObject.Find("poule(Clone)").transform);
        }
		text.text = recup + "/" + nb;
	}
}
