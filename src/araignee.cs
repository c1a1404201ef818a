using UnityEngine;

/// <summary>
/// Drops on its thread when the player enters its trigger, climbs back once the ground sensor
/// touches, and is destroyed if it falls more than 5 units below its start.
/// </summary>
public class araignee : MonoBehaviour {

	//-----------------------------------------------------------
	public Transform sol;	//objet sol
	public bool limite;		//il y a t'il du sol
	public LayerMask is_my_limit;	//les objets sol
	public GameObject fils;			//l'objet fils
	public GameObject capteur;		//l'objet sensor
	public GameObject piege;		//l'objet piege
	public GameObject death_;		//l'objet mort
	public Sprite first;			//le sprite 1
	public Sprite two;				//le sprite 2
	//-----------------------------------------------------------
	public bool remonter;			//remonter le fils	
	public bool descente;			//descendre le fils
	//-----------------------------------------------------------
	public float time_death;		//temps de descente
	public float first_posx;		//position x de la maign
	public float first_posy;		//position y de la maign

	//-----------------------------------------------------------
	bool last_limite;		 //copie de limite
	bool old_limite;		 //copie de limite
	float delay;			//delay avant remonter fils apres avoir touché la limit
	/// <summary>
	/// Static, so every spider shares the last player that entered any spider's trigger.
	/// </summary>
	static GameObject player;//player
	bool sound;			     //pour le son

	float rayon = 0.03f;
	update_info update;
	//-----------------------------------------------------------

    //detect la poule quand elle est sous l'araignée
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "poule(Clone)") {  //on detect que c'est la poule qui appuie sur le sensor			
			player = other.gameObject;  //on recupere le player
			// While climbing back, a new pass of the player does not restart the descent.
			if (remonter)  //on regard si le fils remonte si oui on fait plus rien si non descendre le fils
				return;
			descente = true; 
		}
	}

	void Start(){
		//-----------------------------------------------------------
		//on recupere la position pour la destruction de l'araignée quand le fils descend trop bas
		//-----------------------------------------------------------
		time_death = transform.position.y - 5;
		// Both sprites are assigned in turn; only the second assignment is what shows.
		GetComponent<SpriteRenderer> ().sprite = two; //on force afficher le second sprite sinon ça fait des bugs d'affichage
		GetComponent<SpriteRenderer> ().sprite = first; //on met le premier sprite
		//-----------------------------------------------------------	

		transform.DetachChildren();//on detache les enfants
		capteur.transform.parent = transform;//et on les re attache
		piege.transform.parent = transform;//
		death_.transform.parent = transform;//

		first_posx = transform.position.x;//on recup la position x de l'araignée
		first_posy = transform.position.y;//y;
	}

	public void destruct(){
		//-----------------------------------------------------------
		//on detruit l'araignée ( fils ,etc)
		Destroy (fils);      //le fils
		Destroy (capteur);   //le capteur
		Destroy (piege);     //le piege
		Destroy (death_);    //la mort
		Destroy (gameObject);//l'araignée
		//-----------------------------------------------------------
	}

	void fils_remonter(){ //on recupere le fils en remontant
		if (fils == null) //s'il n'y a pas le fils on ne fais rien
			return;

		//il y a de toute façon un delay avant le remonté du fils ceci est sure
		if (delay > 0) {          //si delay est supérieur a 0 .... 
			// The delay starts at 1 and counts down in seconds, so the climb begins about one
			// second after touching.
			delay -= Time.deltaTime % 60; //on retire le temps écoulé
			return;
		}

        //tous d'abord on regarde si on peut effectuer la montée
		if (fils.transform.localScale.y > 1.0f) {     //si l'echelle du fils est sup a  1 un tout petit peu ...
			// Steps are scaled by Time.deltaTime * 60, so the speeds are per-frame values at 60
			// fps: here 0.05 scale per frame, 3 per second.
			fils.transform.localScale = new Vector3 (fils.transform.localScale.x, fils.transform.localScale.y - 0.05f * Time.deltaTime * 60, fils.transform.localScale.z);//on reduit l'echelle
			fils.transform.position = new Vector3 (fils.transform.position.x, fils.transform.position.y + 0.01f * Time.deltaTime * 60, 0);//on fait remonter pour le reste
			// The spider rises at 0.021 per frame while the thread moves 0.01, the same 2:1 ratio
			// used on the way down.
			transform.position = new Vector3 (transform.position.x, transform.position.y + 0.021f * Time.deltaTime * 60, 0); //on re monte aussi l'araignée sinon on vois le fils sous le tapis
			GetComponent<SpriteRenderer> ().sprite = first; //on affiche l'araignée normal
		} else {//sinon le fils est remonté on peut arréter se code
			remonter = false;
		}
		// Reset on every climbing frame so the fall sound plays again on the next descent.
		sound = false;
	}

	void fils_descendre(){  //on fait descendre le fils
		if (fils == null)  //si on n'a pas de fils on fais rien
			return;
		// Down is twice as fast as up: 0.1 scale and 0.042 position per frame at 60 fps.
		fils.transform.localScale = new Vector3 (fils.transform.localScale.x, fils.transform.localScale.y + 0.1f *  Time.deltaTime * 60, fils.transform.localScale.z); //on augmente l'echelle
		fils.transform.position = new Vector3 (fils.transform.position.x, fils.transform.position.y - 0.02f *  Time.deltaTime * 60, 0);                              //on fait descende le fils
		transform.position = new Vector3 (transform.position.x, transform.position.y - 0.042f *  Time.deltaTime * 60, 0);                                    //on descend l'araignée
		GetComponent<SpriteRenderer> ().sprite = two;//on affiche le deuxième sprite
		//-----------------------------------------------------------
		if (sound == false) {//on envois le son a la descente de l'araignée une fois
			sound = true;
			GameObject.Find ("music").GetComponent<music>().spider_fall ();
		}
	}

	void FixedUpdate(){
		if (sol == null) //si pas de sol on fais rien
			return;
		// Keeping the previous state turns the overlap test into a rising edge, so the delay is
		// set once per touch, not every physics step.
		old_limite = limite; //on recupere etat limite precedent
		limite = Physics2D.OverlapCircle(sol.position, rayon, is_my_limit); //on regarde a chaque frame si le sol a été touché .. avec un cercle
		last_limite = limite;//on recupere l'etat
		if (old_limite == false && last_limite == true) {//si le precedent est false et que le nouveau est true on fais un delay
			delay = 1;//delay sert a verifier que la limit regarde dans le bon sens pour le releaser mais pas tout de suite
		}
		// While the sensor overlaps ground, descent is cancelled and climbing forced each step.
		if (limite) {//au moment ou ça touche on on peut remonter le fils
			descente = false;
			remonter = true;
		}
	}

	void Update(){

		//-----------------------------------------------------------
		//on ne fait rien si le jeu du player est en pause, pas commencé, arreté ou si le player est mort
		if (player!=null ) {
			// The component is looked up again only when the player object changes.
			if (update==false || update.gameObject != player)
				update = player.GetComponent<update_info> ();
			// The freeze applies only once some player has entered a trigger; before that the
			// spider keeps moving.
			if (update.paused || update.began || update.stop || update.death)
				return;
		}
		//-----------------------------------------------------------


		if (descente)          //on descend le fils 
			fils_descendre (); //si on vient de detecter le player
		if (remonter)          //sinon
			fils_remonter ();  //on remonte le fils


		// time_death is set in Start to the starting height minus 5.
		if (time_death > transform.position.y)    //on detruit l'araignée si on est trop bas
			destruct ();                        //l'araignée et son fils
	}
}
