/*
 * On the first load of a level, when no checkpoint count is stored, records how many objects are
 * tagged "check" and "maillet". Both counts are written together, so later loads keep the first
 * values.
 */
using UnityEngine;

public class send_elem : MonoBehaviour {

	private void Start () {
		string lvl_name = PlayerPrefs.GetString ("nameOfLevel");
		if (!PlayerPrefs.HasKey (lvl_name + "nb_checkpoint")) {
			GameObject[] elems = GameObject.FindGameObjectsWithTag ("check");
			PlayerPrefs.SetInt (lvl_name + "nb_checkpoint", elems.Length);
			elems = GameObject.FindGameObjectsWithTag ("maillet");
			PlayerPrefs.SetInt (lvl_name + "nb_maillet", elems.Length);
		}
	}
}
