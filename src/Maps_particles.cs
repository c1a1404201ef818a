/*
 * Picks the map's particle set and sun color from the level number, read from the second word of
 * "nameOfLevel".
 */
using UnityEngine;

public class Maps_particles : MonoBehaviour {
	readonly int[] levels = {4, 5, 30};
	// Use this for initialization
	void Start () {
		Init();
	}

	public void Init(){
		int curr_level = int.Parse(PlayerPrefs.GetString("nameOfLevel").Split(' ')[1]);
		int i = 0;
		// i counts thresholds at or below the level. For level 5, 4 and 5 pass and 30 does not, so
		// i is 2: children 1 and 2 are disabled and child 3 is enabled.
		for (; i < levels.Length && (curr_level >= levels[i]); i++);
		if (i == 2){
			GameObject.Find("Sun").GetComponent<Light>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (i == 3){
			GameObject.Find("Sun").GetComponent<Light>().color = new Color(1f, 1f, 1f, 1f);
		}
		for (int j = 0; j < i; j++){
			transform.GetChild(j + 1).gameObject.SetActive(false);
		}
		transform.GetChild(i + 1).gameObject.SetActive(true);
	}
}
