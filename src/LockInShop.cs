/*
 * Greys out a shop entry and disables its button once the preference named by pref exists. The
 * Image on this object acts as the done flag, so the change is applied once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockInShop : MonoBehaviour {
	public string pref;
	public Image fond;
	public Image Object;
	public Image SubObject;
	public Text price;
	public Text quantity;

	// Update is called once per frame
	void Update () {
		// SubObject and quantity are optional and are null-checked; fond, Object and price must be
		// assigned.
		if (PlayerPrefs.HasKey(pref) && !GetComponent<Image>().enabled){
			GetComponent<Image>().enabled = true;
			print("blabla");
			fond .color = Color.gray;
			Object.color = Color.gray;
			if (SubObject){
				SubObject.color = Color.gray;
			}
			price.color = Color.gray;
			if (quantity){
				quantity.color = Color.gray;
			}
			fond.gameObject.GetComponent<Button>().enabled = false;
		}
	}
}
