using UnityEngine;

/// <summary>
/// Size of a checkpoint's shock effect (check_info.choc), set through check_info.active_choc.
/// </summary>
public class particule_scale : MonoBehaviour {

	public void recals(float scale){
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
