/*
 * SoundPlay starts the AudioSource attached to this object.
 */
using UnityEngine;

public class Sound_Play : MonoBehaviour {

	void SoundPlay()
	{
		GetComponent<AudioSource>().Play();
	}

}
