using UnityEngine;
using UnityEngine.UI;

public class goldMartache : MonoBehaviour {
	public Sprite goldMartacheE;

	// Update is called once per frame
	void Update () {
        // Checked every frame so the sprite swaps as soon as the key appears.
        if (PlayerPrefs.HasKey("goldMartache")) {
            GetComponent<Image>().sprite = goldMartacheE;
        }
	}
}
