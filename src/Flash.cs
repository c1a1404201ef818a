/*
 * Sets the Sun object's Light intensity to 6 on start.
 */
using UnityEngine;

public class Flash : MonoBehaviour {

	void Start () {
        GameObject.Find("Sun").GetComponent<Light>().intensity = 6;
    }


}
