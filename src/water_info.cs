using UnityEngine;

//etat qui active le mode eau de la poule
public class water_info : MonoBehaviour {
	
	//rigidbody
	public Rigidbody2D rigid;

	//liste d'état et detection d'étant dans l'eau ou non
	public bool sous_leau;
	public LayerMask capteur_mer;
	private float rayon = 0.01f;
	public Transform mer;

	//eviter le mur unseen
	public bool limit;
	private bool reset;
	public bool noreset;

	//RELATIVE SCRIPTS
	private music s_music;
	private ambient s_ambient;
	private ResetStats s_reset;
	private update_info update;
	private water_input s_water;
	private GestionLifeBar s_gestion_lifebar;
	private input_poule s_input;
	private moving s_moving;

	void Start () {
		rigid = GetComponent<Rigidbody2D>();
		s_music = GameObject.Find ("music").GetComponent<music> ();
		s_ambient = GameObject.Find ("ambient").GetComponent<ambient> ();
		s_reset = GetComponent<ResetStats> ();
		update = GetComponent<update_info> ();
		s_water = GetComponent<water_input>();
		s_gestion_lifebar = GetComponent<GestionLifeBar>();
		s_input = GetComponent<input_poule>();
		s_moving = GetComponent<moving>();
	}

	void FixedUpdate(){
		//etat d'eau.
		sous_leau = Physics2D.OverlapCircle (mer.position, rayon, capteur_mer) != null;
		//si la poule tombe sur l'eau.
		if (sous_leau && !reset && !update.tube && !update.bouee) {
			//appelle de la fonction sound_eau
			//met activé les os pour le mouvement physique, et appelle de la fonction
			s_music.water_in();
			s_ambient.underwaterAmbient();
			s_water.onWater = false;
			s_reset.MoveWater(rigid.velocity.x);

			reset = true;
			noreset = false;
			//si la poule ne tombe pas sur l'eau.
		} else if ((!sous_leau || (sous_leau && update.tube))) {
			if(reset){
				reset = false;
				// Outside a tube only sounds and bar reset; inside one the diving suit is cleared
				// when leaving water.
				if(!update.tube){
					s_ambient.stopsound();
					s_music.water_out();
					s_ambient.water_out();
					s_gestion_lifebar.ResetBar();
				} else if(!sous_leau){
					s_water.poule_eau = false;
					s_input.divingSuit.enabled = false;
					s_water.setIsDivingSuits(false);
				}
			}
		}

		if (sous_leau) {
			// Horizontal motion is stopped in the water except inside a tube.
			if (GetComponent<Rigidbody2D>().velocity.x != 0f
			&& !update.tube) {
				GetComponent<Rigidbody2D>().velocity = new Vector2 (0f,GetComponent<Rigidbody2D>().velocity.y);
			}
		}
		if (sous_leau) {
			// Falls faster than 3 are capped to -0.5 to break the plunge into water.
			if(GetComponent<Rigidbody2D>().velocity.y < -3 && !update.tube){
				GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -0.5f);
			}
		}
	}
	
	//restriction des bases physique dans l'eau.
	public void physique_info(float rotate) {
		// Angles in degrees 0 to 360; exactly 180 and 270 match neither branch.
		if ((rotate >= 0f && rotate <= 90f) || (rotate > 270f && rotate < 360f)) {
			s_moving.direction_droit ();
		} else if ((rotate > 90f && rotate < 180f) || (rotate > 180f && rotate < 270f)) {
			transform.eulerAngles = new Vector3 (0f, 0f, 0f);
		}
		// Subtracting itself sets the body rotation to 0.
		rigid.rotation -= rigid.rotation;
	}
}
