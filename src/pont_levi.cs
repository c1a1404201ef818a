/*
 * Turns a gear while the player's update_info.turns is set. When gestion is on, it also lowers
 * every "levis"-tagged object from -90 toward 0 degrees, slowing near the end. Reaching 0 clears
 * turns, animate and cam_move and sets stop, which ends the turning. add_playeurs relinks a
 * missing player and resets the speeds, and remonter puts the levis back to ±90.
 */
using UnityEngine;

public class pont_levi : MonoBehaviour {

	public bool right = true;
	public float angle = -90;
	public float speed = 0.125f;
	public float speeding = 0.3f;
	private float rota;
	public GameObject player;
	private GameObject[] levis;
	public float limite;
	public bool gestion; 

	public void Start(){
		player = GameObject.Find("poule(Clone)");
		levis = GameObject.FindGameObjectsWithTag("levis");

	}

	public void add_playeurs(){
		if(player == null){
			player = GameObject.Find("poule(Clone)");
			angle = -90;
			speed = 0.125f;
			speeding = 0.3f;
			rota = 0;
		}
		
	}

	void add_levis(){
		for(int i = 0; i < levis.Length ; i++){
			// A mirrored object (x scale -1) gets the opposite angle, so both sides lower
			// symmetrically.
			if (levis[i].transform.localScale.x == -1)
    		{
       			levis[i].transform.rotation = Quaternion.Euler(0, 0, -angle);
    		}
    		else
    		{
        		levis[i].transform.rotation = Quaternion.Euler(0, 0, angle);
			}
		}
	}


	void remonter(){
		for(int i = 0; i < levis.Length ; i++){
			if (levis[i].transform.localScale.x == -1)
    		{
       			levis[i].transform.rotation = Quaternion.Euler(0, 0, -90);
    		}
    		else
    		{
        		levis[i].transform.rotation = Quaternion.Euler(0, 0, 90);
			}
		}
	}


	void no_scale(){
		angle += speeding * Time.deltaTime *50;
                // Past -15 degrees, lowering slows by 0.0035 per frame and the gear loses 0.1
                // speed, until speeding falls under 0.075 and both are clamped.
                if (angle > -15)
                {
                    speeding -= 0.0035f;
                    speed -= 0.1f;
                }

                if (speeding < 0.075f)
                {
                    speed = 0.5f;
                    speeding = 0.075f;
                }
                if (angle >= 0)
                {
                    angle = 0;
                    player.GetComponent<update_info>().turns = false;
                    player.GetComponent<update_info>().stop = true;
                    player.GetComponent<update_info>().animate = false;
                    player.GetComponent<update_info>().cam_move = false;
                    speeding = 0.3f;

                }
		add_levis();

	}
	void Update () {
		if (player == null || Time.timeScale == 0)
        {
            return;
        }
        if (!player.GetComponent<update_info>().turns)
        {
            return;
        }

        if (rota < -360)
        {
            rota = 0;
        }

        rota -= speed;
        limite += 0.1f;
        limite += Time.deltaTime % 60;
        // limite only grows, by more than 0.1 each frame, so once it passes 0.1 this block runs
        // every frame; speed then climbs 0.075 per frame from 0.125 toward 2.
        if (limite > 0.1f)
        {
            if (speed < 2)
            {
                speed += 0.075f;
            }

            if (gestion)
            {
                no_scale();
            }

        }

       if (right){
            transform.rotation = Quaternion.Euler(0, 0, rota) ;
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, -rota) ;
        }
	}	
}
