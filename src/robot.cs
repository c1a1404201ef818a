/*
 * A walking robot that moves 0.05 per frame at 60 fps in the direction set by its left and right
 * flags, which move_trap flips at markers. It freezes while the player's update_info reports
 * paused, began, stop or death. When death is set, it destroys kill_play and then itself after 2
 * seconds.
 */
using UnityEngine;

public class robot : MonoBehaviour {
	public  bool right;
    public bool left = true;
	public float first_posx ;
	public float first_posy ;
	private GameObject player;
	private float delay;
    public bool death;
	public GameObject kill_play;
	private update_info update;
	void Start () {
		first_posx = this.transform.position.x;
		first_posy = this.transform.position.y;
		transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
		player = GameObject.Find ("poule(Clone)");
	}
    
	public void move_left(){
		transform.Translate (-0.05f * Time.deltaTime * 60f, 0.0f, 0.0f);
	}
    
	public void move_right(){
		transform.Translate (0.05f * Time.deltaTime * 60f, 0.0f, 0.0f);
	}
	// Update is called once per frame
	void Update () {
		// While no player is found, the pause checks are skipped and the robot keeps walking.
		if (player == null)
			player = GameObject.Find ("poule(Clone)");
		else {
			if (update == null || update.gameObject != player) {
				update = player.GetComponent<update_info> ();
			}
			if (update.paused == true || update.began == true || update.stop == true || update.death == true)
				return;
		}
		if (left == true)
			move_left ();
		if (right == true)
			move_right ();
        if (this.death == true)
        {
			if (kill_play) {
				Destroy (kill_play);
			}
            // delay adds up seconds only after death is set, so the robot is removed 2 seconds
            // later.
            delay += Time.deltaTime % 60f;
            if (delay >= 2)
            {
                Destroy(this.gameObject);
            }
        }
	}
}
