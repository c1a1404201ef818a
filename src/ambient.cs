using System.Collections;
using UnityEngine;

/// <summary>
/// The background ambience on the object "ambient": the level's own, or the pipe's or the
/// underwater one while the player is inside, looped on the object's AudioSource; it can be
/// stopped or faded out.
/// </summary>
public class ambient : MonoBehaviour {

	public AudioClip level_ambient;
	public AudioClip tuyau_ambient;
	public AudioClip underwater_ambient;

	private AudioSource audio_source;
	private float volume;

	// Awake, not Start: update_info calls Start2 from its own Start.
	void Awake () {
		audio_source = GetComponent<AudioSource>();
		volume = audio_source.volume;
	}

	/// <summary>
	/// Starts the level's ambience at its first volume (a fade may have lowered it).
	/// </summary>
	public void Start2 () {
		// A Sound value of 0 means sound on; any other value mutes.
		audio_source.mute = PlayerPrefs.GetInt("Sound") != 0;
		audio_source.volume = volume;
		play(level_ambient);
	}

	private void play (AudioClip clip) {
		audio_source.clip = clip;
		audio_source.loop = true;
		audio_source.Play();
	}

	public void tuyauAmbient () {
		play(tuyau_ambient);
	}

	public void underwaterAmbient () {
		play(underwater_ambient);
	}

	/// <summary>
	/// Back to the level's ambience, out of the water or a pipe.
	/// </summary>
	public void water_out () {
		play(level_ambient);
	}

	public void stopsound () {
		audio_source.Stop();
	}

	/// <summary>
	/// Lowers the volume by speed every 0.1 second until it is silent, like all_music.stopSound.
	/// </summary>
	public IEnumerator stopSound (float speed) {
		while (audio_source.volume > 0)
		{
			yield return new WaitForSeconds(0.1f);
			audio_source.volume -= speed;
			yield return 0;
		}
	}
}
