/*
 * Drives an alternating two-sprite hint. Each animate_doight call shows both "doight" sprites and
 * either keeps or swaps their heights, showing the matching input sprite, while desactive_info
 * hides all four. Start must run first: it finds the four objects by scene name and stores the two
 * starting heights that every later placement uses.
 */
using UnityEngine;

public class anim_game_play_jet : MonoBehaviour {

	public GameObject main;
	public GameObject main2;
	public GameObject input;
	public GameObject input2;

	private float pos_main;
	private float pos_main2;
	private int info;
	

	// Use this for initialization
	void Start () {
		main = GameObject.Find("doight");
		main2 = GameObject.Find("doight2");
		input = GameObject.Find ("input1");
		input2 = GameObject.Find ("input2");
		pos_main = main.transform.position.y;
		pos_main2 = main2.transform.position.y;

	}
	

	public void animate_doight(){
		// info counts calls. The first call (1, odd) restores the original heights and shows
		// input1. The second (2) swaps the heights, shows input2 and resets info to 0, so calls
		// keep alternating.
		info++;
		main.GetComponent<SpriteRenderer>().enabled = true;
		main2.GetComponent<SpriteRenderer>().enabled = true;
		if(info%2 == 0){
		
			main.transform.position = new Vector3(main.transform.position.x,pos_main2,0);
			main2.transform.position = new Vector3(main2.transform.position.x,pos_main,0);
			input.GetComponent<SpriteRenderer>().enabled = false;
			input2.GetComponent<SpriteRenderer>().enabled = true;
			info = 0;


		}else{
			main.transform.position = new Vector3(main.transform.position.x,pos_main,0);
			main2.transform.position = new Vector3(main2.transform.position.x,pos_main2,0);
			input2.GetComponent<SpriteRenderer>().enabled = false;
			input.GetComponent<SpriteRenderer>().enabled = true;

		}

	}

	public void desactive_info(){
		input2.GetComponent<SpriteRenderer>().enabled = false;
		input.GetComponent<SpriteRenderer>().enabled = false;
		main.GetComponent<SpriteRenderer>().enabled = false;
		main2.GetComponent<SpriteRenderer>().enabled = false;
	}
}
