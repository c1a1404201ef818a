using UnityEngine;

//script rotation roue a eau
public class waterWheelRotation : MonoBehaviour {

	//variable a modifier pour manipuler la rotation
	float i;
	public GameObject player;
	update_info update;
	public bool rotate;

	public float rota;

	void Start(){
		rota = 0;
	}

	void Update () {
		// No player means no rotation.
		if (player == null)
			return;
		//récuperation du gameobject
		if (!update || update.gameObject != player)
		update = player.GetComponent<update_info> ();

		//desactivation si pause.
		if (update.stop || update.paused) {
			return;
		}
		//reset de la rotation
		if (i < -360 || i> 360) {
			i = 0;
		}
		//effectuation de la rotation si demandé et avec la vitesse demandé.
		if (rotate) {
			// Decays 0.4 per frame, so a boost of 25 stops after about 63 frames; rota never goes
			// below 0.
			rota-=0.4f;
			if(rota <=0){
				rota=0;
			}
			// Parent x scale sign sets the spin direction.
			i -= rota * transform.parent.localScale.x*Time.deltaTime*60f;
			transform.rotation = Quaternion.Euler (0, 0, i);
		}
	}
}
