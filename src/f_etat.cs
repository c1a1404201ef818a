/*
 * Drives the player through its movement states: the level ending, a blocked pose, water, land, a
 * lifebuoy, an elevator and a middle state. Each state has its own public handler. Start caches
 * sibling components first, because every handler uses those references. Most handlers refresh
 * touch.number through one of the input reads and then branch on that value to call moving, speed,
 * water or animation components. Flags that persist between calls (first_passage, check, stopping,
 * end_anime) make the one-time setup steps inside a handler run only once until an input resets
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class f_etat : MonoBehaviour {
	public bool end_anime;
	public bool ended;
	public float subtimer;
	/// <summary>
	/// Set once "main_ending" has been started, so the animation is not restarted on every call. A
	/// swipe, input 3 or a tap clears it so the pose can play again.
	/// </summary>
	private bool first_passage;
	private bool startTimer;
	private bool stopping;
	/// <summary>
	/// Marks that bloquer's one-time setup has run. A swipe that releases the block clears it, so
	/// the next block repeats the setup.
	/// </summary>
	private bool check;

	private const int swape_gauche = 1;
	private const int swape_droit = 2;
	private const int tap = 5;

	private float time;
	private GameObject pause_button;
	private GameObject camera_var;
	private GameObject door_up;
	private GameObject end;
	private Rigidbody2D rigid;
	private scaphandre Iscaphandre;
	private water_input InputWater;
	private choice_update Ichoice;
	private GestionSpeed Ispeed;
	private update_info Iupdate;
	private moving Imoving;
	private timer timing;
	private input touch;

	/// <summary>
	/// Must run before any handler, since they all dereference these cached components.
	/// </summary>
	private void charg_script(){
		rigid = GetComponent<Rigidbody2D> ();
		Ichoice = GetComponent<choice_update> ();
		touch = GetComponent<input> ();
		InputWater = GetComponent<water_input> ();
		Iscaphandre = GetComponent<scaphandre> ();
		Iupdate = GetComponent<update_info> ();
		Imoving = GetComponent<moving> ();
		Ispeed = GetComponent<GestionSpeed> ();
	}

	private void Start () {
		charg_script ();
		
		camera_var = GameObject.Find ("Main Camera");
		camera_var.GetComponent<camera> ().add_player ();
		// The ending is unlocked when the bulb count stored for this level matches Iupdate.number
		// and the key flag is "FALSE". In that case the camera is also told about the key. A
		// "TRUE" key unlocks it without the count check.
		if (Iupdate.number == PlayerPrefs.GetInt (PlayerPrefs.GetString ("nameOfLevel") + "nb_ampoule") && (PlayerPrefs.GetString("key")=="FALSE")){
			Iupdate.ending = true;
			camera_var.GetComponent<frezze_move> ().key_is_ ();
		}
		if (PlayerPrefs.GetString ("key") == "TRUE") {
			Iupdate.ending = true;
		}
		
		door_up = GameObject.Find ("porte_vertical");
		rigid = GetComponent<Rigidbody2D> ();
		end = GameObject.Find ("porte_fin(Clone)");
		// Time at which this player started, readable by other components.
		subtimer = Time.time;
	}

	public bool getStartTimer() {
		return this.startTimer;
	}

	public void setStartTimer(bool other) {
		this.startTimer = other;
	}

	/// <summary>
	/// Works in two phases selected by stopping. Before the ending is confirmed, input is read only
	/// on calls where commun_anim.move_little, given this object and the end door, returns false.
	/// After confirmation, the door closes, the camera slows and the exit animation plays.
	/// </summary>
	public void ending_or_not(){
		if (stopping == false) {
			if (GetComponent<commun_anim> ().move_little (gameObject, end, 0.01f, 0) == false) {
				touch.general_input ();
				if (first_passage == false) {
					GetComponent<player_sprite> ().active_bloquer ();
					GetComponent<Animation> ().Play ("main_ending");
					first_passage = true;
				}
				// Input 4 confirms the ending. It disables pause, starts the End_Level animator,
				// switches the music and raises the door. Setting stopping sends every later call
				// into the second phase.
				if (touch.number == 4) {
					pause_button = GameObject.FindGameObjectWithTag ("pause_button");
					pause_button.GetComponent<Button> ().enabled = false;
					GameObject.Find ("Main Camera").transform.Find ("End_Level").GetComponent<Animator> ().enabled = true;
					GameObject.Find ("music").GetComponent<music> ().door_end_open ();
					GameObject.Find ("realMusic").GetComponent<all_music> ().stop_music ();
					door_up.GetComponent<Animation> ().Play ("door_up 1");
					GetComponent<Animation> ().Stop ("main_ending");
					GetComponent<player_sprite> ().active_bloquer ();
					stopping = true;
					ended = true;
				} else if (touch.number == swape_droit) {
					Imoving.direction_droit ();
				} else if (touch.number == swape_gauche) {
					Imoving.direction_gauche ();
				}
				// A swipe cancels the ending pose. It stops "main_ending" and unblocks the sprite,
				// and clearing first_passage lets the pose replay on the next idle call.
				if (touch.number == swape_gauche || touch.number == swape_droit) {
					first_passage = false;
					Iupdate.ending_anime = false;
					GetComponent<Animation> ().Stop ("main_ending");
					GetComponent<player_sprite> ().desactiv_bloquer ();
				} else if (touch.number == 3 || touch.number == tap) {
					first_passage = false;
				}
			}
		} else {
			if (GameObject.Find("Main Camera/Compas")) {
				GameObject.Find("Main Camera/Compas").GetComponent<Compas_Behaviour>().desactivate();
			}
			// The fill shrinks by 0.03 per 60-fps frame until it is at most 0.14. At 60 fps that
			// is 0.03 per frame, so a fill of 1.0 takes about 29 frames.
			if (door_up.GetComponent<Image>().fillAmount > 0.14f) {
				door_up.GetComponent<Image> ().fillAmount -= 0.03f * Time.deltaTime * 60;
			}
			camera_var.GetComponent<camera> ().deceleration (1.3f, 1.6f);
			// "end_lvl" starts only after the door animation finishes. ending_player.end_lvl is
			// then called on each later call where no animation on this object is playing.
			if (end_anime == false && door_up.GetComponent<Animation>().isPlaying == false) {
				GetComponent<Animation> ().Play ("end_lvl");
				end_anime = true;
			}
			if (end_anime == true && GetComponent<Animation> ().isPlaying == false) {
				GetComponent <ending_player>().end_lvl(this.gameObject);
			}
		}
	}

	/// <summary>
	/// On the first call after a release, all animations stop, touch.stop is set and the sprite is
	/// blocked. "main" is replayed on every call unless a jetpack is active.
	/// </summary>
	public void bloquer(){
		if (Iupdate.jetpack == true) {
			touch.input_jet ();
		} else {
			touch.general_input ();
		}

		Ichoice.activ_plateform ();
		if (check == false) {
			GetComponent<Animation> ().Stop ();
			touch.stop = true;
			GetComponent<player_sprite> ().active_bloquer ();
		}
		if (Iupdate.jetpack == false) {
			GetComponent<Animation> ().Play ("main");
		}
		check = true;
		// Only a left or right swipe releases the block. It starts the timer, clears the stop
		// flags and resets check. In the submarine it swaps the face sprite for the submarine
		// renderer.
		if (touch.number == swape_gauche || touch.number == swape_droit) {
			startTimer = true;
			touch.stop = false;
			GetComponent<began_player> ().move = true;
			GetComponent<player_sprite> ().desactiv_bloquer ();
			camera_var.GetComponent<button> ().appuie_quit ();
			GetComponent<stop_player> ().set_point (false);
			Iupdate.stop = false;
			Iupdate.plat_stop = false;
			GetComponent<Animation> ().Stop ("main");
			camera_var.GetComponent<SaveAndLoad> ().my_anim_pause (true);
			GetComponent<began_player> ().move = true;
			check = false;
			if (Iupdate.sous_marin == true) {
				GetComponent<player_sprite> ().SubFace.GetComponent<SpriteRenderer> ().enabled = false;
				GetComponent<input_poule> ().subMarin.enabled = true;
			}
		}
		Imoving.choice_direction ();
	}

	/// <summary>
	/// On the first call while poule_eau is false, the player enters the water: scaphandre speed is
	/// set to 0.3 and then zeroed, and the rigidbody is stopped. Later calls only handle swimming
	/// or submarine input.
	/// </summary>
	public void i_am_under_water(){
		if (InputWater.poule_eau == false) {
			InputWater.poule_eau = true;
			Iscaphandre.SetSpeed (0.3f);
			Iscaphandre.SpeedZero ();
			GetComponent<player_sprite> ().WaterDesactive ();
			rigid.velocity = new Vector2 (0, 0);
		}
		if (Iupdate.sous_marin == true) {
			touch.input_sous_marin (Iupdate.vitesse);
		} else {
			touch.general_input ();
			if (Iupdate.surlesol == false) {
				// Speed is applied only while off the ground.
				Ispeed.AbsSpeed (0.03f);
			}
			InputWater.poule_natation (touch.number, Iupdate.vitesse);
		}
	}
	
	public void checkForLeftEntrance() {
		// A rotation in [0,90] or [180,270] sends the player right with negated speed. For
		// example, 45 gives -vitesse and direction_droit, while 135 gives +vitesse and
		// direction_gauche. checkForRightEntrance picks directions the same way but with the
		// opposite speed sign.
		if ((touch.getRotate () >= 0 && touch.getRotate () <= 90) || (touch.getRotate () >= 180 && touch.getRotate () <= 270)) {
			Ispeed.AbsSpeed (Iupdate.vitesse * -1);
			Imoving.direction_droit ();
		} else {
			Ispeed.AbsSpeed (Iupdate.vitesse);
			Imoving.direction_gauche ();
		}
	}
	
	public void checkForRightEntrance() {
		if ((touch.getRotate () >= 0 && touch.getRotate () <= 90) || (touch.getRotate () >= 180 && touch.getRotate () <= 270)) {
			Ispeed.AbsSpeed (Iupdate.vitesse);
			Imoving.direction_droit ();
		} else {
			Ispeed.AbsSpeed (Iupdate.vitesse * -1);
			Imoving.direction_gauche ();
		}
	}

	public void sous_marin_active(){
		GetComponent<sous_marin> ().CheckStatsSousMarin ();
	}

	public void sur_la_terre_check(){
		if (this.gameObject == null) {
			return;
		}
		touch.general_input ();
	}

	public void sur_la_terre(){
		if (this.gameObject == null) {
			return;
		}
		sur_la_terre_check ();
		GetComponent<input_poule> ().mouvement_poule (touch.Getnumber(),Iupdate.vitesse);
		// Caps the upward velocity at 12; downward speed is untouched.
		if(rigid.velocity.y>12){
			rigid.velocity=new Vector2(rigid.velocity.x,12);
			}
		if (Iupdate.sous_marin == true) {
			middle_activ ();
		} else if (InputWater.getIsDivingSuit() == true) {
			Iscaphandre.SortieWaterScaphandre ();
		} else {
				// Runs once per exit from water, because poule_eau is cleared at the end. It
				// applies a jump scaled by vitesse and frame time, refills the life bar, restores
				// its colour and hides it along with the head.
				if (InputWater.poule_eau == true && InputWater.descend == false) {
					Imoving.jump (Iupdate.vitesse * 100 * Time.deltaTime * 60, 750f);
					Ichoice.life_bar.fillAmount = 1;
					Ichoice.life_bar.color = GetComponent<GestionLifeBar> ().memo;
					Ispeed.Speed (0.05f);
					Ichoice.life_bar.enabled = false;
					Iupdate.head.enabled = false;
					GetComponent<water_input> ().poule_eau = false;
				}
		}
	}

	public void jai_ma_boue(){
		touch.general_input ();
		InputWater.bouee_input (touch.number);
	}

	public void i_am_elevator(){
		touch.general_input ();
		// elevator.get_up selects whether the input moves the player up or down.
		if (GetComponent<elevator> ().get_up () == true) {
			GetComponent<elevator> ().hauteur (touch.number, Iupdate.vitesse);
		} else {
			GetComponent<elevator> ().descendre (touch.number, Iupdate.vitesse);
		}
	}

	public void middle_activ(){
		if (Iupdate.sous_marin) {
			sous_marin_active ();
		}
		// Touching the ground, being under water or having jumped ends the middle state and
		// reactivates the platforms.
		if (Iupdate.surlesol || GetComponent<water_info>().sous_leau || Iupdate.jumped) {
			Ichoice.activ_plateform ();
			Iupdate.middle = false;
		}
		touch.general_input ();

		if (touch.Getnumber ()== swape_gauche) {
			Imoving.direction_gauche ();
		} else if (touch.Getnumber() == swape_droit) {
			Imoving.direction_droit ();
		} else if (touch.Getnumber() == tap && GetComponent<minijp>().jetPret) {
			GetComponent<minijp>().minij_activ (Iupdate.vitesse);
		}

		// Moves by vitesse per 60-fps frame on every call, whatever the input.
		transform.Translate (Iupdate.vitesse * Time.deltaTime * 60, 0, 0); 
	}
}
