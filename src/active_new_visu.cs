/*
 * Counts how many child parts of this bar are switched on and, once the count reaches the target
 * set by the bar's clone name, plays the bar's animation and star particles. It may also call
 * ground_switch on the music component, and it raises the pillar's sorting order. Children report
 * through my_child_is_on and my_child_is_off, while is_ok plays the finished look without
 * counting.
 */
using UnityEngine;

public class active_new_visu : MonoBehaviour {
	private int nb_child;
	private int ChildOn;
	public GameObject visu;

	music music;
  GameObject player;
	// Use this for initialization
	void Awake(){
		music = GameObject.Find ("music").GetComponent<music> ();
    
	}

	void Start () {
	  // The target count comes only from the clone name: five for barre_2, ten for barre_4; any
	  // other name leaves it at zero.
	  if (this.gameObject.name == "barre_2(Clone)") {
	          nb_child = 5;
	  }
	  else if (this.gameObject.name == "barre_4(Clone)") {
	  nb_child = 10;
	  }
	}



	/// <summary>
	/// if full => change spike to active bridge
	/// </summary>
	public void is_ok()
	{
	 if (this.gameObject.name == "barre_4(Clone)") {
	     visu.GetComponent<Animation> ().Play ("anim_barre");
   } else {
    GameObject star = transform.Find("barre_star").gameObject;
     star.GetComponent<ParticleSystem>().Play();
     ParticleSystem.EmissionModule em = star.GetComponent<ParticleSystem>().emission;
     em.enabled = true;
	 visu.GetComponent<Animation>().Play("anim_barre_2");
  }
	}

	/// <summary>
	/// fonction to calcul if all child are on 
	/// </summary>
	public void my_child_is_on()
	{
	ChildOn += 1;
	// Fires only on an exact match, so with barre_2 the fifth call triggers it and a sixth does
	// nothing unless a child turned off in between.
	if (this.ChildOn == this.nb_child) {
	if (this.gameObject.name == "barre_4(Clone)") {
	     visu.GetComponent<Animation> ().Play ("anim_barre");
       Transform star = this.transform.Find("barre_star_4");
       star.GetComponent<ParticleSystem>().Play();
       ParticleSystem.EmissionModule em = star.GetComponent<ParticleSystem>().emission;
       em.enabled = true;
       } else {
       visu.GetComponent<Animation>().Play("anim_barre_2");
       Transform star = this.transform.Find("barre_star");
       star.GetComponent<ParticleSystem>().Play();
       ParticleSystem.EmissionModule em = star.GetComponent<ParticleSystem>().emission;
       em.enabled = true;
    }

    player = GameObject.Find("poule(Clone)");
    // A missing player clone skips the distance check instead of failing.
    if (player != null)
    {
      if (Vector2.Distance(this.transform.position, player.transform.position) < 2.0f)
        music.ground_switch();

    }
    visu.GetComponent<SpriteRenderer>().sortingOrder = 1; //monter le pilier derriere 
	}
	}
	/// <summary>
	/// fonction to calcul if some child is break
	/// </summary>
	public void my_child_is_off()
	{
	ChildOn -= 1;
	// Clamped so extra off reports cannot push the count below zero and delay the next completion.
	if (ChildOn < 0) {
	ChildOn = 0;
	}
	}
}
