/*
 * Handles the player's contact with checkpoints. Entering an unbought checkpoint stops the player
 * and shows the purchase menu; a bought one saves the run. The static saving_point and cadenas
 * hold the checkpoint the menu acts on, set by add_checkpoint, displayCheckMenu or the trigger.
 * active_effect buys that checkpoint, spends a martache unless goldMartache exists, appends its
 * position to a per-level PlayerPrefs list and saves. saveThrought writes position, timer values
 * and checkpoint type to PlayerPrefs and relights the checkpoint. Update polls f_etat's
 * start-timer flag and clears it after 35 frames; meanwhile checkpoints neither open the menu nor
 * save.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class stop_player : MonoBehaviour
{

    private GameObject checkPoint;
    /// <summary>
    /// Static, so every stop_player instance shares the current checkpoint and its lock sprite.
    /// </summary>
    private static SpriteRenderer cadenas;
    private static GameObject saving_point;
    private GameObject[] memo_check;
    private GameObject gamer;

    /// <summary>
    /// PlayerPrefs key for the level's bought-checkpoint list, built in active_effect.
    /// </summary>
    private string lvl_checkpoint;

    private GameObject camera_var;

    // player sprite grabber
    private GameObject face;

    // position
    Vector3 position;
    public float posx;
    public float posy;

    // timer
    private int time;
    /// <summary>
    /// Copy of f_etat's start-timer flag; while true, checkpoint and stop triggers are skipped and
    /// `time` counts Update calls.
    /// </summary>
    private bool startTimer;

    //poule variable
    GameObject poule;
    /// <summary>
    /// True when the level already has a save or after saveThrought; blocks repeat saves until the
    /// player leaves a checkpoint trigger.
    /// </summary>
    bool entered;
    /// <summary>
    /// Counts checkpoint trigger entries; reset to 0 on exit.
    /// </summary>
    private int first_time_timer;
    private GameObject oldCheckpoint;

    void Start()
    {
        // checkpoint recuperation objet
        checkPoint = GameObject.Find("martache");
        memo_check = GameObject.FindGameObjectsWithTag("check");
        camera_var = GameObject.FindGameObjectWithTag("MainCamera");

        poule = GameObject.Find("poule(Clone)");

		// Key is the level name followed by "save". ACTIVE there means a save exists, so entering
		// a bought checkpoint does not save again until exit.
		if (PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel") + "save") == "ACTIVE")
		{
			entered = true;
		}
    }

    private void stop_poule()
    {
        // active_effect clears this flag after a purchase outside submarine mode.
        gameObject.GetComponent<update_info>().stop = true;
    }

    public void add_checkpoint(GameObject checkpoint)
    {
        // Lets other code pick the checkpoint that active_effect and saveThrought act on without
        // the player touching it.
        saving_point = checkpoint;
        cadenas = checkpoint.GetComponent<check_info>().cadenas.GetComponent<SpriteRenderer>();
    }

    public void eteindre_checkpoint()
    {
        // Searched again on each call, so checkpoints spawned after Start are included.
        memo_check = GameObject.FindGameObjectsWithTag("check");
        foreach (GameObject cp in memo_check)
        {
            // Every checkpoint gets its base sprite with the "on" highlight off; bought ones also
            // hide the lock.
            cp.GetComponent< SpriteRenderer>().enabled = true;
            cp.GetComponent<check_info>().on.GetComponent<SpriteRenderer>().enabled = false;
            if (cp.GetComponent<check_info>().buy == true)
                cp.GetComponent<check_info>().cadenas.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

	void displayCheckMenu(Collider2D player)
	{
		// coup de frein
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        // desactive et active menu
        checkPoint = GameObject.Find("martache");
        checkPoint.GetComponent<Image>().enabled = true;

        //recup marteau
        GetComponent<item_map>().memo = player.gameObject;

        //active le fond et la croix
        GameObject.Find("fond").GetComponent<Image>().enabled = true;
        GameObject.Find("quit").GetComponent<Image>().enabled = true;
        //active achat
        GameObject.Find("AD").GetComponent<Image>().enabled = true;

        //remet le texte en place
        GameObject.Find("text_check").GetComponent<Text>().enabled = true;

        //met en memoire le point de sauvegarde si on la marteler lors de l'apparition de la fenetre
        saving_point = player.gameObject;
        cadenas = player.gameObject.GetComponent<check_info>().cadenas.GetComponent<SpriteRenderer>();

        // The player stays stopped while the menu is up.
        stop_poule();
    }

    //save le niveau avec le point de sauvegarde pour la prochaine fois.
    public void saveThrought(GameObject checkpoint)
    {
		// Set first, so further entries on this checkpoint skip saving until OnTriggerExit2D
		// clears it.
		entered = true;
        // The argument is used only when no checkpoint is stored; otherwise the stored one is
        // saved even if it differs.
        if (!saving_point)
            saving_point = checkpoint;

        PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel") + "player_x", saving_point.transform.position.x);
        // Saved y is 0.4 below the checkpoint: a checkpoint at y = 3.0 stores 2.6.
        PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel") + "player_y", saving_point.transform.position.y - 0.4f);
        // Timer fields use the same level-name prefix as the position.
        PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel") + "centieme", GameObject.Find("Timer").GetComponent<timer>().centieme);
        PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel") + "millieme", GameObject.Find("Timer").GetComponent<timer>().millieme);
        PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel") + "minute", GameObject.Find("Timer").GetComponent<timer>().minute);

        // checkpoint_type is 1 when check_info.martached is set, 2 otherwise.
        if (saving_point.GetComponent<check_info>().martached)
            PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel") + "checkpoint_type", 1);
        else
            PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel") + "checkpoint_type", 2);

        //active le visuel d'achat du checkpoint
        saving_point.GetComponent<check_info>().on.GetComponent<SpriteRenderer>().enabled = true;
        saving_point.GetComponent<Animation>().Play("anim_check");
        saving_point.GetComponent<SpriteRenderer>().enabled = true;
        saving_point.GetComponent<check_info>().cadenas.GetComponent<SpriteRenderer>().enabled = false;

        // Falls back to a lookup by name when the tagged camera was not found in Start.
        if (!camera_var)
            camera_var = GameObject.Find("Main Camera");
        //sauvegarde
        camera_var.GetComponent<SaveAndLoad>().Saves();

        //Coupe la pluie
        if (GameObject.Find("Main Camera/Pluie_Poussiere/Rain_Particles")) GameObject.Find("Main Camera/Pluie_Poussiere/Rain_Particles").GetComponent<Pluie>().break_rain();

        //eteindre les anims des checkpoints pour ne pas confondre.
        eteindre_checkpoint();
    }

    void OnTriggerEnter2D(Collider2D checkpoint)
    {
        // Counts only a checkpoint clone touched while alive and either grounded or in submarine
        // mode.
        if (checkpoint.gameObject.name == "checkpoint(Clone)"
            && (gameObject.GetComponent<update_info>().surlesol || gameObject.GetComponent<update_info>().sous_marin)
            && !gameObject.GetComponent<update_info>().death)
        {
            first_time_timer++;

            // Entries 1 and 2 return here; entry 3 and later go on.
            if (first_time_timer < 3)
                return;

            // The spawn checkpoint and shared saving point are updated before choosing between
            // menu and save.
            GetComponent<began_player>().check_point = checkpoint.gameObject;
            saving_point = checkpoint.gameObject;

            // Unbought and no start timer opens the menu. Otherwise the run is saved, but only
            // outside the start timer and when not already entered.
            if (checkpoint.gameObject.GetComponent<check_info>().buy == false && startTimer == false)
                displayCheckMenu(checkpoint);
            else
            {
                if (!startTimer && !entered)
                    saveThrought(checkpoint.gameObject);
            }
        }
        else if (checkpoint.gameObject.tag == "stop" && !startTimer)
        {
            // A "stop" tagged trigger sets plat_stop, except during the start timer.
            gameObject.GetComponent<update_info>().plat_stop = true;
        }
    }


    void OnTriggerExit2D(Collider2D checkpoint)
    {
        //retablissement fonction
        if (checkpoint.name == "checkpoint(Clone)")
        {
            // Leaving re-arms both the save guard and the entry counter.
            entered = false;
            first_time_timer = 0;
        }

	}


    //fonction pour acheter les checkpoints
    private void check_achievement()
    {
        // Only the exact totals 1, 10, 100 and 327 report progress, each as 100 percent of its
        // achievement; other totals do nothing.
        if (PlayerPrefs.GetInt("All_checkpoint") == 1)
        {
            //achievement 1 checkpoint
            Social.ReportProgress("ACHIEVEMENT_ID_MARTACHED", 100, (bool sucess) =>
                                          {
                print("checkpoint 1 achieve");
            });
        }
        else if (PlayerPrefs.GetInt("All_checkpoint") == 10)
        {
            //achievement 10 checkpoint
            Social.ReportProgress("ACHIEVEMENT_ID_MARTACHED_10", 100, (bool sucess) =>
                                          {
                print("checkpoint 10 achieve");
            });
        }
        else if (PlayerPrefs.GetInt("All_checkpoint") == 100)
        {
            //achievement 100 checkpoint
            Social.ReportProgress("ACHIEVEMENT_ID_MARTACHED_100", 100, (bool sucess) =>
                                          {
                print("checkpoint 100 achieve");
            });
        }
        else if (PlayerPrefs.GetInt("All_checkpoint") == 327)
        {
            //achievement tous les checkpoints
            Social.ReportProgress("ACHIEVEMENT_ID_MARTACHED_ALL", 100, (bool sucess) =>
                                          {
                print("checkpoint all achieve");
            });
        }
    }

    //fonction active l'effet active sur le checkpoint choisi avec ses coordonnées.
    public void active_effect()
    {
        GameObject gamer = GameObject.Find("poule(Clone)");
		// Needs the player clone plus at least one martache or a goldMartache key; the inner check
		// also needs an unbought saving point.
		if (gamer != null && (PlayerPrefs.GetInt("nb_martache") > 0 || PlayerPrefs.HasKey("goldMartache")))
        {
            if (saving_point && !saving_point.GetComponent<check_info>().buy)
            {
                // activation
                if (!gamer.GetComponent<update_info>().sous_marin)
                {
                    gamer.GetComponent<began_player>().is_buy = true;
                    gamer.GetComponent<update_info>().animate = true;
                    gamer.GetComponent<Animation>().Stop();
                    gamer.GetComponent<update_info>().stop = false;
                }

                //DELETE CHECK PREF && parse pos martache
                if (PlayerPrefs.HasKey(PlayerPrefs.GetString("nameOfLevel") + "timer"))
                    PlayerPrefs.DeleteKey(PlayerPrefs.GetString("nameOfLevel") + "timer");


                // réactive sprite et desactive cadenas
                gamer.GetComponent<player_sprite>().desactiv_bloquer();
                // cadenas comes from add_checkpoint or displayCheckMenu; the trigger path does not
                // set it.
                cadenas.enabled = false;


                //remplacement variables des coordonnées
                PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel") + "player_x", saving_point.transform.position.x);
                PlayerPrefs.SetFloat(PlayerPrefs.GetString("nameOfLevel") + "player_y", saving_point.transform.position.y - 0.4f);

                //sauvegarde des checkpoints
                //parse de string des coordonnés du point de sauvegarde éduqué
                lvl_checkpoint = PlayerPrefs.GetString("nameOfLevel") + "checkpoint:";
                // Appends "x,y:" with invariant culture, so decimals use a dot: a stored "1.5,2:"
                // plus a checkpoint at (4.25, -1) becomes "1.5,2:4.25,-1:".
                gamer.GetComponent<item_map>().pos_checkpoint = PlayerPrefs.GetString(lvl_checkpoint);
                gamer.GetComponent<item_map>().pos_checkpoint += saving_point.transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + saving_point.transform.position.y.ToString(CultureInfo.InvariantCulture);

                gamer.GetComponent<item_map>().pos_checkpoint += ":";//separateur
                PlayerPrefs.SetString(lvl_checkpoint, gamer.GetComponent<item_map>().pos_checkpoint);

                //change state checkpoint
                saving_point.GetComponent<check_info>().buy = true;
                saving_point.GetComponent<check_info>().martached = true;
                PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel") + "checkpoint_type", 1);
                saving_point.GetComponent<check_info>().cadenas.GetComponent<SpriteRenderer>().enabled = false;

                //retire 1 martache / achat checkpoint
                if (!PlayerPrefs.HasKey("goldMartache"))
                {
                    // Without goldMartache one martache is spent, and the counter display is
                    // refreshed by calling set_martache.Start directly.
                    PlayerPrefs.SetInt("nb_martache", PlayerPrefs.GetInt("nb_martache") - 1);
                    GameObject.Find("nb_martache").GetComponent<set_martache>().Start();
                }
                
                //sauvegarde
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SaveAndLoad>().Saves();

                // In submarine mode the sub control is re-enabled and the checkpoint is saved at
                // once; otherwise music.maillet_choc plays after a delay.
                if (gamer.GetComponent<update_info>().sous_marin)
                {
                    gamer.GetComponent<input_poule>().subMarin.enabled = true;
                    saveThrought(saving_point);
                }
                else
                {
                    // Started on the player's update_info, so the coroutine follows the player's
                    // object rather than this one.
                    gamer.GetComponent<update_info>().StartCoroutine(activesound());
                }

                // Total across all levels, read by check_achievement right after.
                PlayerPrefs.SetInt("All_checkpoint", PlayerPrefs.GetInt("All_checkpoint") + 1);


                check_achievement();
                
            }
            return;
        }
        else if (gamer != null && PlayerPrefs.GetInt("nb_martache") <= 0 && saving_point && !saving_point.GetComponent<check_info>().buy)
        {
            print("DEBUG: No more baby");
            //open shop
            GameObject cam = GameObject.Find("Main Camera");
            if (cam != null)
                cam.GetComponent<button>().OpenShop();
        }
    }

    IEnumerator activesound()
    {
        // Waits 0.2 s before music.maillet_choc.
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("music").GetComponent<music>().maillet_choc();
    }

    public void set_point(bool info)
    {
        // Uses the object found in Start or by the last displayCheckMenu.
        checkPoint.GetComponent<Image>().enabled = info;
    }

    void Update()
    {
        // The player clone may spawn after Start; until it is found, each Update only retries the
        // lookup.
        if (poule == null)
        {
            poule = GameObject.Find("poule(Clone)");
            return;
        }
        // Reads f_etat only while not already counting.
        if (!startTimer)
            startTimer = poule.GetComponent<f_etat>().getStartTimer();


        if (startTimer)
        {
            ++time;
            // After 35 Update calls (about 0.58 s at 60 fps) the flag is cleared here and in
            // f_etat, re-enabling checkpoint triggers.
            if (time == 35)
            {
				poule.GetComponent<f_etat>().setStartTimer(false);
				startTimer = false;
                time = 0;
            }
        }
    }
}
