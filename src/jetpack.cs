/*
 * The same component runs on the jetpack pickups tagged jet and on the player. When a player
 * holding the jet_pack power touches a pickup, the pickup toggles the jetpack on or off and plays
 * the matching animation on every pickup. It then runs a mount or dismount phase in its own
 * Update. TwoScreenContact and OneScreenContact fire the smoke, set the thrust and tilt, and drain
 * the fuel bar. After a mount, Update switches to an idle animation while the player stays still.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class jetpack : MonoBehaviour
{
    #region VARIABLES
    [SerializeField]
    public bool son1;

    [SerializeField]
    public bool son2;

    [SerializeField]
    public bool son3;

    public ParticleSystem[] smoke = new ParticleSystem[2];
    public GameObject player;
    public GameObject bar;
    private Animation anim;
    /// <summary>
    /// animation_var marks a mount or dismount phase running in Update. is_jet_pack marks the idle
    /// watch that follows a completed mount.
    /// </summary>
    private bool animation_var;
    private bool is_jet_pack;
    const float consoAffichage = 0.003f;
    const short jet_rotation_max = 19;
    private float delay = 0.0f;

    private GameObject smoke_R, smoke_L;
    private GameObject fusee;

    /// <summary>
    /// These module structs stay linked to their particle system, so setting rateOverTime or y on
    /// them changes the live smoke. Init_Smoke fills them.
    /// </summary>
    ParticleSystem.VelocityOverLifetimeModule vel2;
    ParticleSystem.VelocityOverLifetimeModule vel;
    ParticleSystem.EmissionModule emit2;
    ParticleSystem.MinMaxCurve rate_vel;
    ParticleSystem.EmissionModule emit;
    ParticleSystem.MinMaxCurve rate;
    private Vector3 pos_player;

    private music son;
    #endregion

    void Start()
    {
        son = GameObject.Find("music").GetComponent<music>();
        anim = GetComponent<Animation>();
        pos_player = gameObject.transform.position;
        bar = GameObject.Find("jetFuel");
        // OnTriggerEnter2D also calls this on the player's own instance when mounting, which
        // resets the side sound flags and the saved position; son3 is left as it is.
        son1 = false;
        son2 = false;
    }
    public void SetAnimation()
    {
        play_all_anim((int)ACTIV.DESACTIV);
    }
    public void play_all_anim(int active)
    {
        // The private anim of each jetpack tagged jet is played, and its player field is set, so
        // all pickups follow the same player.
        GameObject[] memo_all = GameObject.FindGameObjectsWithTag("jet");
        for (int i = 0; i < memo_all.Length; i++)
        {
            if (active == (int)ACTIV.ACTIV)
            {
                memo_all[i].GetComponent<jetpack>().anim.Play("activ_jet");
            }
            else if (active == (int)ACTIV.DESACTIV)
            {
                memo_all[i].GetComponent<jetpack>().anim.Play("desactive_jet");
            }
            else if (active == (int)ACTIV.END_ACTIV)
            {
                memo_all[i].GetComponent<jetpack>().anim.Play("end_activ_jet");
            }
            memo_all[i].GetComponent<jetpack>().player = player;
        }
    }

    private void Init_Smoke()
    {
        player = GameObject.Find("poule(Clone)");
        // The left smoke is child TOUT.ZERO and the right smoke is child TOUT.UN of the player's
        // jet_pack. rate carries 30 in constantMax and rate_vel carries -1.35.
        smoke_L = player.transform.Find("jet_pack").GetChild((int)TOUT.ZERO).gameObject;
        smoke_R = player.transform.Find("jet_pack").GetChild((int)TOUT.UN).gameObject;

        emit = smoke_R.GetComponent<ParticleSystem>().emission;
        emit2 = smoke_L.GetComponent<ParticleSystem>().emission;
        vel = smoke_R.GetComponent<ParticleSystem>().velocityOverLifetime;
        vel2 = smoke_L.GetComponent<ParticleSystem>().velocityOverLifetime;

        rate.constantMax = 30;
        rate_vel.constantMax = -1.35f;
    }
    //Permet d'allumer le jetpack quand les deux écrans sont touchés
    public void TwoScreenContact()
    {
        // Smoke is set up on first use, so a contact can arrive before any setup has run.
        if (smoke_L == null)
        {
            Init_Smoke();
        }

        // With both screens held, thrust points straight up at the maximum vertical speed.
        if (GetComponent<input>().droit_et_gauche())
        {
            GetComponent<input>().SetForce(0f, GetComponent<input>().GetVitesseMax());
        }

        smoke_R.SetActive(true);
        smoke_L.SetActive(true);
        // son3 lets this sound play once until a single-screen contact clears the flag.
        if (!son3)
        {
            son3 = true;
            son.jetpack_right();
        }
        emit2.rateOverTime = rate;
        emit.rateOverTime = rate;
        vel2.y = rate_vel;
        vel.y = rate_vel;
        // Horizontal velocity is zeroed while the vertical part is kept.
        GetComponent<input>().SetVelocity(new Vector2((int)TOUT.ZERO, GetComponent<input>().GetVelocityY()));
        GetComponent<input>().SetTouche(true);
        // Fuel shrinks by 0.0045 × deltaTime × 60 per call, which is 0.0045 per frame at 60 fps,
        // so a full bar of width 1 empties in about 222 frames, roughly 3.7 s.
        bar.transform.localScale = new Vector3(bar.transform.localScale.x - 0.0045f * Time.deltaTime * 60, bar.transform.localScale.y, (int)TOUT.UN);
    }
    //permet d'allumer le jetpack à droite ou à gauche quand un des deux écrans est touché
    public void OneScreenContact()
    {
        if (smoke_L == null)
        {
            Init_Smoke();
        }

        smoke_R.SetActive(true);
        smoke_L.SetActive(true);
        // Each side's sound plays once per change of side, because switching clears the flags of
        // the other sides.
        if (GetComponent<input>().ecran_droit())
        {
            if (!son1)
            {
                son.jetpack_right();
                son1 = true;
                son2 = false;
                son3 = false;
            }

            emit2.rateOverTime = rate;
            vel.y = rate_vel;
            // Tilts by 1 degree per call. eulerAngles.z wraps into 0–360, so from upright (0) it
            // goes 359, 358 and so on, and stops once it reaches 341, a 19-degree tilt. The bound
            // of 22 lets a tilt from the other side come back.
            if ((player.transform.eulerAngles.z) > 341 || player.transform.eulerAngles.z < 22)
            {
                player.transform.Rotate(new Vector3((int)TOUT.ZERO, (int)TOUT.ZERO, (int)TOUT.UN * -1));
            }
            GetComponent<input>().SetForce(GetComponent<input>().GetVhMax(), GetComponent<input>().GetVitesseMax());
        }
        else if (GetComponent<input>().ecran_gauche())
        {
            if (!son2)
            {
                son.jetpack_left();
                son2 = true;
                son1 = false;
                son3 = false;
            }
            emit.rateOverTime = rate;
            vel2.y = rate_vel;
            // Mirrors the right side: from 0 the angle rises by 1 per call and stops at 19
            // (jet_rotation_max). The bound of 338 lets a tilt from the other side come back.
            if (player.transform.eulerAngles.z < jet_rotation_max || player.transform.eulerAngles.z > 338)
            {
                player.transform.Rotate(new Vector3((int)TOUT.ZERO, (int)TOUT.ZERO, (int)TOUT.UN));
            }
            GetComponent<input>().SetForce(-GetComponent<input>().GetVhMax(), GetComponent<input>().GetVitesseMax());
        }

        GetComponent<input>().SetTouche(true);
        // Single-screen thrust drains at consoAffichage, 0.003 per frame at 60 fps, so a full bar
        // lasts about 333 frames, roughly 5.6 s.
        bar.transform.localScale = new Vector3(bar.transform.localScale.x - consoAffichage * Time.deltaTime * 60, bar.transform.localScale.y, (int)TOUT.UN);
    }

    void OnTriggerEnter2D(Collider2D jet)
    {
        //Permet de détecter si le jetpack est utilisable avec le pouvoir du joueur.
        if (jet.gameObject.name == "poule(Clone)")
        {
            if (!jet.GetComponent<pouvoir>().jet_pack)
            {
                return;
            }
            // The fuel bar is looked up again on each touch, and input.SetBar runs before the
            // toggle.
            bar = GameObject.Find("jetFuel");
            jet.GetComponent<input>().SetBar();
            //Permet d'activer ou de stoper le jetpack.
            if (!jet.GetComponent<update_info>().jetpack)
            {

                // On a mount, the player's own instance is restarted, the player's velocity is
                // zeroed and this pickup begins its mount phase.
                jet.GetComponent<jetpack>().Start();
                son.jetpack_in_out();
                player = jet.gameObject;
                jet.GetComponent<Rigidbody2D>().velocity = new Vector2((int)TOUT.ZERO, (int)TOUT.ZERO);
                jet.GetComponent<choice_update>().plateform_trigger(false);
                animation_var = true;
                play_all_anim((int)ACTIV.ACTIV);
                jet.GetComponent<update_info>().jetpack = true;
                jet.GetComponent<update_info>().animate = true;
                bar.GetComponent<SpriteRenderer>().enabled = true;
                jet.GetComponent<choice_update>().perso_info_jet();
            }
            else if (jet.GetComponent<update_info>().jetpack)
            {
                // On a dismount, the side flags are cleared so the next flight plays its sounds
                // again. The music source stops looping and is stopped before the in/out sound
                // plays, and end_jet receives this instance's fusee and anim.
                son1 = false;
                son2 = false;
                son3 = false;
                GameObject.Find("music").GetComponent<AudioSource>().loop = false;
                GameObject.Find("music").GetComponent<AudioSource>().Stop();
                son.jetpack_in_out();
                jet.GetComponent<update_info>().jetpack = false;
                jet.GetComponent<update_info>().animate = true;
                bar.GetComponent<SpriteRenderer>().enabled = false;
                animation_var = true;
                play_all_anim((int)ACTIV.DESACTIV);
                GetComponent<end_jet>().desactive_jet(jet.gameObject, fusee, anim);
            }
        }
    }
    void Update()
    {
        if (animation_var)
        {
            if (player == null)
            {
                return;
            }
            if (player.GetComponent<update_info>().jetpack)
            {
                // When move_little returns false, the face sprite is shown, desact_sprite.off is
                // called on the player and the position is recorded for the idle check.
                if (!GetComponent<commun_anim>().move_little(player, gameObject, 0.01f, 0.0f))
                {
                    GameObject.Find("face").GetComponent<SpriteRenderer>().enabled = true;
                    player.GetComponent<desact_sprite>().off();
                    pos_player = player.transform.position;
                }
                // Once the activation animation has finished, the worn jet_pack and both smoke
                // children are shown, the end animation plays on all pickups and minijet is
                // hidden. The rocket is mirrored to match the player's facing, and the idle watch
                // starts.
                if (!anim.isPlaying)
                {
                    fusee = GameObject.Find("jet_pack");
                    fusee.GetComponent<SpriteRenderer>().enabled = true;
                    fusee.transform.GetChild((int)TOUT.ZERO).gameObject.SetActive(true);
                    fusee.transform.GetChild((int)TOUT.UN).gameObject.SetActive(true);
                    play_all_anim((int)ACTIV.END_ACTIV);
                    GameObject.Find("minijet").GetComponent<SpriteRenderer>().enabled = false;
                    if (player.transform.localScale.x < (int)TOUT.ZERO)
                    {
                        fusee.transform.localScale = new Vector3(-(int)TOUT.UN, (int)TOUT.UN, (int)TOUT.UN);
                    }
                    else
                    {
                        fusee.transform.localScale = new Vector3((int)TOUT.UN, (int)TOUT.UN, (int)TOUT.UN);
                    }
                    animation_var = false;
                    is_jet_pack = true;
                }
            }
            else if (!GetComponent<commun_anim>().move_little(player, gameObject, 0.01f, 0.0f))
            {
                // The hen is set upright again.
                player.transform.rotation = Quaternion.identity;
                player.GetComponent<update_info>().animate = false;
                player.GetComponent<update_info>().stop = true;
                // Once the dismount is complete, the fuel bar is restored to full width.
                bar.transform.localScale = new Vector3((int)TOUT.UN, bar.transform.localScale.y, (int)TOUT.UN);
                animation_var = false;
            }
        }
        /*Permet de forcer l'animation principale si le joueur ne bouge pas et que le jetpack est en route.*/
        if (is_jet_pack)
        {
            // delay counts seconds since the last idle trigger. After 0.5 s with the player still
            // at pos_player, animate_doight is called and the count restarts; any movement ends
            // the watch and calls desactive_info.
            delay += Time.deltaTime % 60;
            if (delay > 0.5f)
            {
                if (player != null && pos_player == player.transform.position)
                {
                    GetComponent<anim_game_play_jet>().animate_doight();
                    player.GetComponent<update_info>().animate = false;
                    delay = 0.0f;
                }
            }
            if (player && pos_player != player.transform.position)
            {
                is_jet_pack = false;
                GetComponent<anim_game_play_jet>().desactive_info();
            }

        }
    }
}
