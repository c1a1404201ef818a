/*
 * Sets up the player when the scene loads and links it to level objects. Awake caches the
 * rigidbody, the life bar image, the canvas and the main camera. Start then restores the
 * drawbridge and gear state saved in PlayerPrefs for the current level and registers the player
 * with each object tagged send_player. FixedUpdate records the height at every physics step so
 * that activ_plateform can tell rising from falling. perso_info_jet sets the jetpack body, and
 * disbable_plat handles dropping through platforms.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class choice_update : MonoBehaviour
{
    #region VARIABLES
    public Texture2D live_image;
    public GameObject[] all_plateform;
    private float old_pos_y;
    public bool sur_plateform;
    public Image life_bar;
    Rigidbody2D rigid;
    GameObject cam;
    public Canvas canvas;
    public float respiration = 160f;
    #endregion

    void Awake()
    {
        all_plateform = GameObject.FindGameObjectsWithTag("plateform");
        rigid = GetComponent<Rigidbody2D>();
        life_bar = GameObject.Find("life_bar").GetComponent<Image>();

        if (GameObject.Find("Canvas") && GameObject.Find("Canvas").GetComponent<Canvas>())
        {
            canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        }
        cam = GameObject.Find("Main Camera");
    }

    //Permet de faire appaitre les engranages si ils étaient actif lors de notre dernier passage.
    void levis_gestion()
    {
        // The key is the stored nameOfLevel text followed by "levis". Only the exact value
        // "ACTIVE" counts, so a missing key takes the else branch and raises the bridges.
        if (PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel") + "levis") == "ACTIVE")
        {
            GetComponent<item_map>().engrenages = true;
            cam.GetComponent<camera>().engrenage_ok = true;
            add_pos_levis(true);
        }
        else
        {
            add_pos_levis(false);
            GetComponent<item_map>().engrenages = false;
            cam.GetComponent<camera>().engrenage_ok = false;
        }
    }
    //Remet les ponts levis à plat si les engranages ont déjà été récupérés, sinon les relève.
    public void add_pos_levis(bool a_plat)
    {
        GameObject[] pont = GameObject.FindGameObjectsWithTag("levis");
        // Each object tagged levis has its levis component told to lie flat or to rise, depending
        // on a_plat.
        for (int i = (int)TOUT.ZERO; i < pont.Length; i++)
        {
            if (a_plat)
            {
                pont[i].GetComponent<levis>().remise_a_plat();
            }
            else
            {
                pont[i].GetComponent<levis>().remise_lever();
            }
        }
    }
    //Permet d'allumer les lampes
    public void active()
    {
        GameObject[] lumiere = GameObject.FindGameObjectsWithTag("lumiere");
        for (int i = (int)TOUT.ZERO; i < lumiere.Length; i++)
        {
            lumiere[i].GetComponent<Animation>().Play();
        }
    }
    //Permet d'envoyer le joueur vers les monstres de l'eau
    void send_player()
    {
        // Each object is routed by its name to the component whose add method receives the player.
        // An empty result returns early.
        GameObject[] pira = GameObject.FindGameObjectsWithTag("send_player");
        if (pira.Length == (int)TOUT.ZERO)
        {
            return;
        }
        for (int i = (int)TOUT.ZERO; i < pira.Length; i++)
        {
            if (pira[i] && pira[i].gameObject.name == "piranor2(Clone)")

            {
                pira[i].GetComponent<pirana>().add_player(gameObject);
            }
            else if (pira[i].gameObject.name == "medusor(Clone)")
            {
                pira[i].GetComponent<jellyFish>().add_player(gameObject);
            }
            else if (pira[i].gameObject.name == "pont_levis_")
            {
                pira[i].GetComponent<pont_levi>().add_playeurs();
            }
            else if (pira[i].gameObject.name == string.Empty)
            {
                pira[i].GetComponent<move_fleche>().add_players();
            }
        }
    }
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        life_bar = GameObject.Find("life_bar").GetComponent<Image>();
        levis_gestion();
        send_player();
        if (canvas)
        {
            canvas.enabled = true;
        }
        else
        {
            canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        // Hitting anything not tagged plateform, bump, ampoule or eau while flagged as on a
        // platform clears that flag and passes false to plateform_trigger.
        if (col.gameObject.tag != "plateform" && col.gameObject.tag != "bump" && col.gameObject.tag != "ampoule" && col.gameObject.tag != "eau" && sur_plateform)
        {
            plateform_trigger(false);
            sur_plateform = false;
        }
    }
    void FixedUpdate()
    {
        old_pos_y = transform.position.y;
    }
    //reçoit l'ancienne position et la nouvelle position de la poule pour vérifier si elle descend ou monte
    public void activ_plateform()
    {
        // Compares the current height with the one saved at the last physics step. Falling passes
        // false and rising passes true; no vertical motion, or already being on a platform, passes
        // nothing.
        if (old_pos_y > transform.position.y && !sur_plateform)
        {
            plateform_trigger(false);
        }
        if (old_pos_y < transform.position.y && !sur_plateform)
        {
            plateform_trigger(true);
        }
    }
    public void plateform_trigger(bool value)
    {
    }
    public void PlatGestion(float posy)
    {
        // A posy at or above the player's height defers to the rise/fall test, while a posy below
        // it passes true directly.
        if (posy >= transform.position.y)
        {
            activ_plateform();
        }

        else if (posy < transform.position.y)
        {
            plateform_trigger(true);
        }
    }
    //permet de désactiver la plateform pour pouvoir descendre. Lorsque le joueur appui sur bas + le saut.
    public void disbable_plat(GameObject memo)
    {
        if (memo == null)
        {
            return;
        }
        // The drop only starts while the player is grounded; otherwise the call does nothing.
        if (GetComponent<update_info>().surlesol)
        {
            StartCoroutine(swape_bas());
        }
    }
    IEnumerator swape_bas()
    {
        GameObject.Find("music").GetComponent<music>().descente_plat();
        // Turns off collisions between the player layer and layer 12, then marks the player as
        // jumped 0.2 s later.
        Physics2D.IgnoreLayerCollision((int)MyLayers.PLAYER, 12, true);
        yield return new WaitForSeconds(0.2f);
        gameObject.GetComponent<update_info>().jumped = true;
    }
    private bool activation_live_bar()
    {
        if (GetComponent<update_info>().jetpack)
        {
            return true;
        }
        return false;
    }
    
    public void perso_info_jet()
    {
        // jetpack.OnTriggerEnter2D calls this when the jetpack is mounted, lowering gravity to 0.4
        // and mass to 0.1 for a floatier flight.
        rigid.gravityScale = 0.4f;
        rigid.GetComponent<Rigidbody2D>().mass = 0.1f;
    }
}
