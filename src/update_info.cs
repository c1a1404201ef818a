using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// update_info est le script qui centralise toute les actions du joueur !
/// Ils sont en effet tous resumer en une lettre capitale 
/// contenu dans des variables ou des fonctions au sein du script
/// </summary>

public class update_info : MonoBehaviour {
    public  bool    deadInci;
    public bool deadWater;
    [HideInInspector]
    private f_etat  my_state;       // Référence du script f_etat
    private timer   timing;         // Référence du script timer

    private water_info          waterscript;    // Référence du script water_info

    public  Transform sol;          // Transform du sol utilisé pour le capteurs du sol
    public bool     surlesol;       // Vérifie si le joueur est sur le sol
    public LayerMask is_sol;        // Layer du sol

    private choice_update       choice;         // Référence du script choice_update

    private float   rayon           = 0.02f;          // Rayon utilisé pour la vérification du sol

    private input               touch;          // Référence du script input
    private pouvoir             power;          // Référence du script pouvoir
    private item_map            imap;           // Référence du script item_map
    private water_input         InputWater;     // Référence du script water_input
    private scaphandre          Iscaphandre;    // Référence du script scaphandre
    private began_player        Ibegan;         // Référence du script began_player
    private move_tuyau          Ituyau;         // Référence du script move_tuyau

    public float    speedWater      = 0.03f;        // Vitesse du joueur lorsqu'il est sous l'eau
    public float    speedEarth      = 0.05f;        // Vitesse du joueur sur le sol
    public float    is_stop;                        // Vitesse de l'objet ou est posé le joueur
    public          Rigidbody2D rigid;              // Rigidbody2D du joueur
    public float vitesse = 0.01f;                                           // Vitesse du joueur 

    public int   scaleValue = 1;                                              // Valeur de l'échelle du joueur
    
    public bool canMoveOnWater = true;                  // Permet de savoir si le joueur peut se déplacer sur l'eau

    public bool paused = false;                          // Pause du jeu
    public bool death = false;                          // Permet de savoir si le joueur est mort
    public bool sous_marin = false;                     // Permet de savoir si le joueur est dans sous marin 

    public bool subMarinPower = true;
    public bool etat_normal = true;                     // Permet de savoir si le joueur est dans l'état normal
    public bool parachute = false;                      // Permet de savoir si le joueur est dans utilise le parachute
    private bool scaphandre = true;                     // Permet d'utiliser le scaphandre

    public bool animate = false;                        // Permet de savoir si le joueur n'est pas entre deux checkpoint
    public bool bouee = false;                          // Permet de savoir si le joueur utilise la bouée
    public bool tube = false;                           // Permet de savoir si le joueur est dans un tube
    public bool elevator = false;                       // Permet de savoir si le joueur se trouve dans un ascenseur
    public bool jetpack = false;                        // Permet de savoir si le joueur est dans le JP
    public bool middle = false;                         // Permet de savoir si le joueur est entre deux checkpoint
    public bool stop = false;                           // Permet de savoir si le joueur est bloqué
    public bool plat_stop = false;                           // Permet de savoir si le joueur est dans ascenseur
    public bool began = true;                           // Permet de savoir si le jeu vient de se lancer
    public bool ending = false;                         // Permet de savoir si le joueur a toutes les ampoules
    public bool ending_anime = false;                   // Permet de savoir si le jeu est finit
    public float    profondeur;                     // Profondeur dans l'eau

    public int      etat;
    public int number = 0;                          // Nombre d'ampoule
    public bool key_activ = false;                  // Permet de savoir bloquer le joueur lors de l'obtention d'un item   
    public GameObject[] ampoule;                    // Liste de toutes les ampoules du niveau
    public GameObject[] all_secret;                    // Liste de toutes les diamants du niveau
    public bool turns = false;                      // Permet de savoir si le joueur retourne la caméra
    public bool cam_move = false;                   // Permet de savoir si le joueur bouge la caméra
    private GameObject is_time;                     // Gameobject contenant le Timer
    public Image head;                              // Image de la barre de vie du joueur
    public  bool   jumped;                          // Permet de savoir si le joueur vient de commencer un saut
    public  bool   exited;                          // Permet de savoir si le joueur vient de passer à travers un plateforme
    public  bool   inplat;                          // Permet de savoir si la plateforme est une plateforme horizontale

    private minijp doubleJump;                      //référence vers minijp
    private bool tuto_ampoule;

    private Compas_Behaviour compas;

    public bool GetTuto()
    {
        return tuto_ampoule;
    }

    /// <summary>
    /// Storing 1 makes Start treat the tutorial as seen in later sessions.
    /// </summary>
    public void SetTuto()
    {
        PlayerPrefs.SetInt("tuto_ampoule", 1);
        tuto_ampoule = true;
        Instantiate(Resources.Load("ampoule_canvas"));
    }

    //Désactiver toutes les animations qui ne sont pas utile pour l'instant
    void desactivation_elem_anime()
    {
        GameObject[] Trope = GameObject.FindGameObjectsWithTag("jet");
        foreach (GameObject targeting in Trope)
        {
            targeting.GetComponent<jetpack>().SetAnimation();
        }

    }

    void charg_script()
    {
        my_state = GetComponent<f_etat>();
        waterscript = GetComponent<water_info>();
        rigid = GetComponent<Rigidbody2D>();
        choice = GetComponent<choice_update>();
        touch = GetComponent<input>();
        power = GetComponent<pouvoir>();
        imap = GetComponent<item_map>();
        InputWater = GetComponent<water_input>();
        Iscaphandre = GetComponent<scaphandre>();
        Ibegan = GetComponent<began_player>();
        Ituyau = GetComponent<move_tuyau>();
        timing = GameObject.Find("Timer").GetComponent<timer>();
    }

	void Awake () {
        charg_script();
        head = GameObject.Find("tete_life").GetComponent<Image>();
        /*Secret programm*/
        all_secret = GameObject.FindGameObjectsWithTag("secret");
        /*endSecret*/
        ampoule = GameObject.FindGameObjectsWithTag("ampoule");
        // number is the bulb total at load. Update ends the level once item_map reports this many
        // collected.
        number = ampoule.Length;
	}
	
	void Start () {
        death = false;
        head.enabled = false;
        desactivation_elem_anime();

        // A value of 1 marks the bulb tutorial as already seen. Any other value, including an
        // absent key, leaves it unseen.
        if (PlayerPrefs.GetInt("tuto_ampoule") == 1)
        {
            tuto_ampoule = true;
        }

        Physics2D.IgnoreLayerCollision((int)MyLayers.PLAYER, 12, false);
        compas = GameObject.Find("Main Camera/Compas").GetComponent<Compas_Behaviour>();
        // The mere presence of the compass key turns the compass on, whatever its stored value.
        if (PlayerPrefs.HasKey("compass"))
        {
            compas.enabled = true;
            compas.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            compas.transform.Find("Aiguille").gameObject.GetComponent<SpriteRenderer>().enabled = true;
            // The compass is set up after a delay so it receives the bulbs present one second in.
            StartCoroutine(compass());
        }
        doubleJump = GetComponent<minijp>();
        // Both sources are stopped, then unpaused, so each level starts them from a known state.
        GameObject.Find("ambient").GetComponent<AudioSource>().Stop();
        GameObject.Find("music").GetComponent<AudioSource>().Stop();
        GameObject.Find("ambient").GetComponent<AudioSource>().UnPause();
        GameObject.Find("music").GetComponent<AudioSource>().UnPause();
        GameObject.Find("ambient").GetComponent<ambient>().Start2();

        // A Sound value of 0 means sound on. Other values leave the current mute state unchanged.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("ambient").GetComponent<AudioSource>().mute = false;
            GameObject.Find("music").GetComponent<AudioSource>().mute = false;
        }
        // The player starts blocked. The intro in began_player runs before any movement branch
        // anyway.
        stop = true;
    }

    IEnumerator compass()
    {
        yield return new WaitForSeconds(1);
        ampoule = GameObject.FindGameObjectsWithTag("ampoule");
        compas.Set_Compas(ampoule, transform);
    }

    public void desact()
    {
        foreach (GameObject targeting in all_secret)
        {
            // Only secrets whose toucher is 1 are reset to 0. Other values are left as they are.
            if (targeting.GetComponent<secret_block>().toucher == 1)
            {
                targeting.GetComponent<secret_block>().toucher = 0;
            }
        }   
    }

    void FixedUpdate()
    {
        // Ground-state checks run only when no other movement mode owns the player. Any new mode
        // flag must be added here too, or the ground logic fights it.
        if(!middle && !animate && !ending_anime && !plat_stop && !stop && !elevator && !tube && !jetpack && !bouee && !power.scaphandre && !waterscript.sous_leau && !InputWater.onWater)
            my_state.sur_la_terre_check();

        if (jumped)
        {
 
            // A jump sets jumped so the player can rise through platforms. Collision is restored
            // once the player starts falling, unless inplat is set.
            if (rigid.velocity.y < 0 && !inplat )
            {
                Physics2D.IgnoreLayerCollision((int)MyLayers.PLAYER, 12, false);
                jumped = false;
            }
        }

        // The ground test is a circle of radius rayon (0.02) at the sol transform, against the
        // is_sol layers only.
        surlesol = Physics2D.OverlapCircle(sol.position, rayon, is_sol);
       
        
        if (surlesol)
        {
            // The double jump is given back only on the ground and while not rising. Without the
            // velocity check, the first frame of a jump would refill it.
            if(!doubleJump.jetPret)
            if (GetComponent<Rigidbody2D>().velocity.y <= 0)
            {
                doubleJump.jetPret = true;
            }
        }

        // The life bar is hidden whenever the player is out of the water. The block below shows it
        // again while underwater.
        if (!waterscript.sous_leau)
        {
            choice.life_bar.enabled = false;
        }

        // Underwater the jetpack and parachute are cut and mass is forced to 2 every physics step,
        // so those modes cannot stay active in water.
        if (waterscript.sous_leau && !death)
        {
            jetpack = false;
            parachute = false;
            rigid.mass = 2;
            if (head.enabled == false)
            {
                head.enabled = true;
            }
            if (choice.life_bar.enabled == false)
            {
                choice.life_bar.enabled = true;
            }
        }
    }
    
    /// <summary>
    /// This grants every power and persists each one as 1 in PlayerPrefs. The ifs are always true
    /// just after the assignments.
    /// </summary>
    public void mightyPower()
    {
        print("POWER OVER 9000!");
        power.swape_bas = true;
        power.bouee = true;
        power.roue_palmer = true;
        power.scaphandre = true;
        power.parachute = true;
        power.saut_boster = true;
        power.sous_marin = true;
        power.jet_pack = true;
        if(power.swape_bas)
        {
            PlayerPrefs.SetInt("swapeDown", 1);
        }
        if(power.bouee)
        {
            PlayerPrefs.SetInt("lifeline", 1);
        }
        if(power.roue_palmer)
        {
            PlayerPrefs.SetInt("waterWheel", 1);
        }
        if(power.scaphandre)
        {
            PlayerPrefs.SetInt("divingSuit", 1);
        }
        if(power.parachute)
        {
            PlayerPrefs.SetInt("parachute", 1);
        }
        if(power.saut_boster)
        {
            PlayerPrefs.SetInt("doubleJump", 1);
        }
        if(power.sous_marin)
        {
            PlayerPrefs.SetInt("subMarin", 1);
        }
        if(power.jet_pack)
        {
            PlayerPrefs.SetInt("jetPack", 1);
        }
            
    }

    /// <summary>
    /// Reaching the bulb total freezes the player through key_activ and ending, and stops platform
    /// triggering, before the ending plays.
    /// </summary>
    void calcul_ampoule()
    {
        GameObject.Find("music").GetComponent<music>().allground_on();
        key_activ = true;
        ending = true;
        rigid.velocity = new Vector2(0, 0);
        choice.plateform_trigger(false);
    }
    
    public bool getIsDivingSuit()
    {
        return scaphandre;
    }

    void send_time()
    {
        timing.incre_millieme();
        timing.set_zero();
        timing.print_time();
    }


	// Update is called once per frame
    void Update()
    {

        // The bulb check runs before the pause and death returns, so the level end is still
        // detected while paused.
        if (imap.getAmpoule() == number && !ending)
        {
            calcul_ampoule();
        }
        if (paused)
        {
            return;
        }
        
        // Any death flag halts all movement and the timer.
        if (death || deadInci || deadWater)
        {
            return;
        }

        //Etat de rejoignement du niveau
        if (began)
        {
            Ibegan.began();
            return;
        }

        if (key_activ)
        {
            return;
        }

        // The timer advances every unpaused frame until the ending animation begins.
        if(!ending_anime)
        send_time();
        
        //Activé toutes les fonctions de déplacement
        if (middle)
        {
            my_state.middle_activ();   // Fonction de deplacement entre checkpoint
        }
        else if (animate)
        {
            Ibegan.is_animation(); // Fonction de deplacement avant activation du checkpoint
        }
        else if (ending_anime)
        {
            my_state.ending_or_not();
        }
        else if (plat_stop || stop)
        {
            my_state.bloquer();

        }
        else if (elevator)
        {
            my_state.i_am_elevator();

        }
        else if (tube)
        {
            Ituyau.gestion();
        }
		else if(jetpack)
		{
            touch.input_jet();
		}
        else if (bouee)
        {
            my_state.jai_ma_boue();
        }
		else if(waterscript.sous_leau && power.scaphandre == true)
		{
            Iscaphandre.inWaterWithDivingSuit();
		}
		else if(waterscript.sous_leau == false && InputWater.onWater == false)
		{
            my_state.sur_la_terre();
		}
		else if(waterscript.sous_leau == true && power.scaphandre == false)
		{
            my_state.i_am_under_water();
		}
		else if(waterscript.sous_leau == false && InputWater.onWater == true)
		{
            // On the water surface without a handler, a small downward force is applied.
            rigid.AddForce(new Vector2(0, -2f));
		}
        // Touch input is cleared each frame so a tap is consumed only once.
        touch.number = 0;
    }

}
