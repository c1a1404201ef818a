using UnityEngine;

public class power_effect : MonoBehaviour {
	public string power;
	// Use this for initialization
	void Start () {
		// The effect is removed once the power key is 1; missing keys read 0.
		if (PlayerPrefs.GetInt (power) == 1)
			Destroy (gameObject);
	}
}
