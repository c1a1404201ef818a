/*
 * Puts the particle renderer on the Default sorting layer with order -(int)z / 2. For example, z =
 * 10 gives -5 and z = 5 gives -2.
 */
using UnityEngine;

public class pollenParticule : MonoBehaviour {
	Renderer layer;
	// Use this for initialization
	void Start () {
		ParticleSystem ps = GetComponent<ParticleSystem> ();
		layer = ps.GetComponent<Renderer>();
		layer.sortingLayerName = "Default";
		layer.sortingOrder = -(int)transform.position.z/2;
	}
}
