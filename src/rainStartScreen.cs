/*
 * startRain finds the audio on Camera_1 and starts it silent. A coroutine then moves the volume
 * 20% of the way toward 0.3 each frame until it reaches 0.3.
 */
using UnityEngine;
using System.Collections;

public class rainStartScreen : MonoBehaviour {
	AudioSource son;

    public void startRain()
    {
		son = GameObject.Find("Camera_1").GetComponent<AudioSource>();
		son.volume = 0f;
		son.Play();
        StartCoroutine(rain());
    }

    IEnumerator rain(){
		while(son.volume < 0.3f){
			son.volume = Mathf.Lerp (son.volume, 0.3f, 0.2f);
			yield return 0;
		}
	}
}
