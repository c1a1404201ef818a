using UnityEngine;

//script du scaphandre

public class scaphandre : MonoBehaviour {
	/// <summary>
	/// Swim step per frame at 60 fps; it grows by 0.0005 toward the input speed or is clamped down
	/// to it.
	/// </summary>
	public float Velox = 0.03f;
	Rigidbody2D rigid;
	float MaxSpeed;
	float Speed;

	//PAUSE
	float posy;
	update_info update;
	//impuslion
	timer timing;
	choice_update Ichoice;
	input touch;
	water_input InputWater;
	scaphandre Iscaphandre;
	update_info Iupdate;
	moving Imoving;
	public input_poule Ipoule;
	capteur_stop capteur;

	void charg_script(){
		rigid = GetComponent<Rigidbody2D>();
		Ichoice = GetComponent<choice_update>();
		touch = GetComponent<input>();
		InputWater = GetComponent<water_input>();
		Iscaphandre = GetComponent<scaphandre>();
		Iupdate = GetComponent<update_info>();
		Imoving = GetComponent<moving> ();
		Ipoule = GetComponent<input_poule>();
		capteur = GetComponent<capteur_stop> ();
	}
	void Start () {
		// rigid is assigned twice; charg_script already sets it.
		charg_script();
		rigid = GetComponent<Rigidbody2D>();
	}

	public void SetSpeed(float speed){
		MaxSpeed = speed;
	}
	public void SpeedZero(){
		Speed = 0f;
	}
	public float GetSpeed(){
		return Speed;
	}
	public void PowerAug(){
		if (Speed < MaxSpeed) {
			// Frame-rate scaled: +0.001 per 60 fps frame until MaxSpeed is reached, so it can
			// overshoot slightly.
			Speed +=0.001f*Time.deltaTime*60f;
		}
	}
	//appellé lors de la sortie du scaphandre
	public void SortieWaterScaphandre(){
		// Skips the exit jump while in submarine mode so propulsion is not disturbed.
		Iupdate.stop = false;
		if(!Iupdate.sous_marin)
		{
			if (transform.localScale.x > 0) {
				Imoving.jump(GetComponent<jumpForce>().GetWaterJumpScaphandre(), 800*Time.deltaTime*60f);
			}else{
				Imoving.jump(-GetComponent<jumpForce>().GetWaterJumpScaphandre(), 800*Time.deltaTime*60f);
			}
		}
		GetComponent<water_input>().poule_eau = false;
		Ipoule.divingSuit.enabled = false;
		InputWater.setIsDivingSuits(false);

		// The oxygen bar is refilled and recoloured to the stored colour on leaving the water.
		Ichoice.life_bar.fillAmount = 1;
		Ichoice.life_bar.color = GetComponent<GestionLifeBar> ().memo;
	}
	
	//appellé lors du touch dans l'eau si scaphandre
	public void natationDivingSuits(int number, float vitesse){
		//si le script water_input n'est pas activo, on prepare des paramètres spéciaux pour la nage scaphandre.
		if (!InputWater.isDivingSuits) {
			ScaphandreActive();
			Ipoule.para_off.enabled = false;
			Ipoule.parachute.enabled = false;
			InputWater.isDivingSuits = true;
			Ipoule.divingSuit.enabled = true;
			// Starts at 0 and climbs toward a 0.05 cap through PowerAug.
			Iscaphandre.SetSpeed(0.05f);
			Iscaphandre.SpeedZero();
			rigid.gravityScale = 0.2f;
			rigid.mass = 0.2f;
		}
		//appel du script water_input qui vas recuperer le input pour la direction
		InputWater.input_sbn(number, vitesse);
	}
	// rends le scaphandre actif
	public void ScaphandreActive(){
		if (GetComponent<pouvoir>().scaphandre) {
			InputWater.isDivingSuits = true;
			Ipoule.divingSuit.enabled = true;
			GetComponent<player_sprite>().WaterDesactive();
		}
	}

	//gestion physique du scaphandre
	public void GestionPhysiqueScaphandre(int number, float vitesse){
		// Position is captured before any movement so PlatGestion gets the pre-move height.
		posy = transform.position.y;
		//s'il y a eu un touch sur l'eau on applique la vitesse de nage(0.03) puis on désactive la gravité compensée par cette nage.
		if (InputWater.descend && !Iupdate.surlesol) {
			rigid.gravityScale =0;

			//sans input vitesse nulle (momet entre deux touchs)
		}else {
			// Zero speed means no translation between touches.
			if(vitesse.CompareTo(0) != 0){
				transform.Translate((vitesse < 0? -Velox: Velox) *Time.deltaTime*60f,0,0);
			}
			//augmentation de la vitesse du scaphandre au fil des étoilee
			if (Mathf.Abs(vitesse) > Mathf.Abs(Velox)) {
				Velox += 0.0005f;
			}else if(Velox > Mathf.Abs(vitesse) && vitesse.CompareTo(0) != 0){
				Velox = Mathf.Abs(vitesse);
			}
			InputWater.descend = false;
		}

		//gestion de la chute de la poule
		if (rigid.velocity.y < -0.056f) {
			rigid.velocity = new Vector2(rigid.velocity.x ,rigid.velocity.y + 0.09f);
		}
		// Gravity stays off while sinking or hovering off the ground; forward speed builds up
		// meanwhile.
		if (rigid.velocity.y <= 0 && !Iupdate.surlesol) {
			rigid.gravityScale = 0;
			PowerAug();
			GetComponent<GestionSpeed>().Advance(Speed);
		} else {
			//sol detecté, gravité active
			rigid.gravityScale = 1;
		}
		
		Ichoice.PlatGestion (posy);
		//dernier elements appelé pour le calcul de la poule
		InputWater.snb_ended(number, vitesse);
		if (GetComponent<water_info> ().sous_leau) {
			GetComponent<GestionLifeBar>().BarWaterGestion();
		}
		// An empty bar means drowning.
		if (Ichoice.life_bar.fillAmount <= 0) {
			GetComponent<playerDeath>().MortNoyee();
		}
	}
	//methode appelée dans l'eau avec le scaphandre, qui appelle les chargements d'input
	public void inWaterWithDivingSuit(){
		InputWater.poule_eau = true;
		// Submarine mode skips swimming and drives a fixed 0.03 speed unless a wall blocks.
		if (!Iupdate.sous_marin) {
			Ichoice.activ_plateform ();
			touch.general_input ();
			//appel gestion physique de l'eau
			natationDivingSuits (touch.number, Iupdate.vitesse);
		} else {
			if(!capteur.mur_stop){
				GetComponent<GestionSpeed>().Speed(0.03f);
			}
			touch.input_sous_marin (Iupdate.vitesse);
		}
	}

}
