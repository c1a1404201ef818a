using UnityEngine;
using System.Collections;

/// <summary>
/// Arrival walk on the world map, on the hen's body "img_poule/corp (1)": touch_pastille moves the
/// camera and the hen to the newly reached level point.
/// </summary>
public class Move_Poule_World_map : MonoBehaviour {

	/// <summary>
	/// Walks target to the point named after level, 0.2 above it as move_img places the hen, keeping
	/// target's z. Each call runs its own walk, so the camera and the hen move together.
	/// </summary>
	public void move(Transform target, int level){
		Vector3 pos = GameObject.Find(level.ToString()).transform.position;
		StartCoroutine(walk(target, new Vector3(pos.x, pos.y + 0.2f, target.position.z)));
	}

	IEnumerator walk(Transform target, Vector3 pos){
		// Each frame closes part of the gap, like the map's zoom, until the target is within 0.05.
		while (Vector3.Distance(target.position, pos) > 0.05f) {
			target.position = Vector3.Lerp(target.position, pos, Time.deltaTime * 3.0f);
			yield return 0;
		}
		target.position = pos;
	}
}
