using UnityEngine;
using System.Collections;

/// <summary>
/// The level's rain (the particle system on "Main Camera/Pluie_Poussiere/Rain_Particles"):
/// Stop_Rain fades it out, break_rain cuts it at once.
/// </summary>
public class Pluie : MonoBehaviour {

	/// <summary>
	/// Run with StartCoroutine: the emission rate drops by a 200th of its start value each frame,
	/// in step with the ambient fade that engre_move starts beside it, then the rain stops.
	/// </summary>
	public IEnumerator Stop_Rain(){
		ParticleSystem.EmissionModule emission = GetComponent<ParticleSystem>().emission;
		float rate = emission.rateOverTime.constant;
		float step = rate / 200;
		while (rate > 0) {
			rate = Mathf.Max(rate - step, 0);
			emission.rateOverTime = rate;
			yield return 0;
		}
		GetComponent<ParticleSystem>().Stop(true);
	}

	/// <summary>
	/// Stops the rain and clears the drops still falling.
	/// </summary>
	public void break_rain(){
		GetComponent<ParticleSystem>().Stop(true);
		GetComponent<ParticleSystem>().Clear(true);
	}
}
