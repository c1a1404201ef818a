/*
 * Swaps this Image's sprite for the gold one when the "goldMartache" preference exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class goldMartacheSprite : MonoBehaviour {
	public Sprite goldMartache;

	/// <summary>
	/// Public so IAPManager can call it again right after the gold purchase.
	/// </summary>
	public void Start () {
		if (PlayerPrefs.HasKey("goldMartache")){
			GetComponent<Image>().sprite = goldMartache;
		}
	}
}
