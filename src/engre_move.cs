/*
 * Starts the drawbridge sequence the first time "poule(Clone)" enters this trigger while
 * item_map.engrenages is still false. It stops the player, plays the bridge sound, stops the rain
 * and ambient sound in "level 4", and sets the engrenages, animate and cam_move flags. Update then
 * walks the player to this object's x; once the player arrives while the camera's engrenage_ok is
 * false, gears without a player are linked and update_info.turns is set, which pont_levi waits
 * for.
 */
using UnityEngine;

public class engre_move : MonoBehaviour {
	
	GameObject player,Camera;
	void Start(){
		Camera = GameObject.Find ("Main Camera");
	}
	void OnTriggerEnter2D(Collider2D jet){
    	if (jet.gameObject.name == "poule(Clone)" && !jet.GetComponent<item_map>().engrenages)
        {
			player = GameObject.Find("poule(Clone)");
			GameObject.Find("music").GetComponent<music>().mechanical_bridge();
			if(PlayerPrefs.GetString("nameOfLevel") == "level 4"){
				StartCoroutine(GameObject.Find("Main Camera/Pluie_Poussiere/Rain_Particles").GetComponent<Pluie>().Stop_Rain());
				StartCoroutine(GameObject.Find("ambient").GetComponent<ambient>().stopSound(GameObject.Find("ambient").GetComponent<AudioSource>().volume/200));
			}
			jet.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        	jet.GetComponent<item_map>().engrenages = true;
        	jet.GetComponent<update_info>().animate = true;
			jet.GetComponent<update_info>().cam_move = true;
			
		}
		
	}

	
	void add_pos_engrenage(){

		GameObject[] levis = GameObject.FindGameObjectsWithTag("engrenage");

		for(int i = 0 ; i < levis.Length ; i++){
			if(levis[i].GetComponent<pont_levi>().player == null){
				levis[i].GetComponent<pont_levi>().add_playeurs();
			}
		}
	
    }

	void Update(){
		if(player == null){
			return;
		}

		if(player.GetComponent<item_map>().engrenages && !Camera.GetComponent<camera>().engrenage_ok && !player.GetComponent<commun_anim>().move_little (player, this.gameObject , 0.01f,0.015f)){
			add_pos_engrenage();
        	player.GetComponent<update_info>().turns = true;
		}
	}

}
