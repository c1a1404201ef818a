/*
 * Controls the player's parachute: gliding movement, opening the parachute, and what each gesture
 * code does while gliding or not. parachute_fermer restores strong gravity and sends tap and swipe
 * codes to a jump, boost, platform or power action. It also adds to `time` while the player is
 * airborne with memo_jet above active_para. FixedUpdate checks that timer through
 * parachuteCondition; when it passes, it resets the timer and calls launchParachute, which sets
 * Iupdate.parachute. parachute_ouvert applies low gravity and a small constant descent, and clears
 * Iupdate.parachute on landing or when memo_jet is 0. Start must run first, since it fetches every
 * sibling component the other methods use.
 */
using UnityEngine;

public class parachute : MonoBehaviour
{
    /// <summary>
    /// Gesture codes compared with the number argument; parachute_fermer also treats code 0 like
    /// tap and swape_droit while after_parachute is set.
    /// </summary>
    private const int swape_gauche = 1;
    private const int swape_droit = 2;
    private const int tap = 5;
    private const int swape_bas = 3;

    /// <summary>
    /// Set by each parachute_ouvert call that is not a tap. The next tap, swape_droit or 0 in
    /// parachute_fermer only clears it, so that first input does not jump or boost.
    /// </summary>
    public bool after_parachute;

    //m'inffo
    private const int active_minijet = 5;
    /// <summary>
    /// Threshold on s_input.memo_jet: above it the airborne timer runs and the parachute may open,
    /// and below it a grounded tap starts a jump.
    /// </summary>
    private const int active_para = 7;
    private Rigidbody2D rigid;
    //methode script    
    // m'infos
    private capteur_stop mur;
    private update_info Iupdate;
    private minijp Iminijet;
    private input s_input;
    private input_poule s_input_poule;
    private pouvoir s_pouvoir;
    private Animation anim;
    /// <summary>
    /// Airborne time summed by parachute_fermer; reset only when FixedUpdate launches the
    /// parachute.
    /// </summary>
    public float time;
    private void charg_script()
    {
        mur = GetComponent<capteur_stop>();
        Iupdate = GetComponent<update_info>();
        Iminijet = GetComponent<minijp>();
    }

    private void Start()
    {
        s_input = GetComponent<input>();
        s_input_poule = GetComponent<input_poule>();
        s_pouvoir = GetComponent<pouvoir>();
        anim = GetComponent<Animation>();

        charg_script();

        rigid = GetComponent<Rigidbody2D>();

        //ses infos
        after_parachute = false;
    }


    private void para_choice()
    {

        // Below 6, para_off is made visible. From 6 up, the animation stops, the jump animation
        // flags are set and the parachute object replaces para_off.
        if (s_input.memo_jet < 6)
        {
            s_input_poule.para_off.enabled = true;
        }
        else
        {
            anim.Stop();
            s_input.memo_anim = 0;
            s_input.animjump = true;
            s_input_poule.parachute.enabled = true;
            s_input_poule.para_off.enabled = false;
        }
    }




    public void parachute_ouvert(int number, float vitesse)
    {


        // c'est ses infos
        rigid.gravityScale = 0.1f;

        // Both steps scale by deltaTime*60: at 60 fps deltaTime is about 1/60, so the player moves
        // vitesse per frame. Horizontal movement is 0 while mur.mur_stop is true.
        transform.Translate(((mur.mur_stop == false) ? vitesse * Time.deltaTime * 60 : 0), -0.018f * Time.deltaTime * 60, 0f);

        // Zeroing vertical velocity keeps physics from adding its own fall to the translated
        // descent.
        rigid.velocity = new Vector2(rigid.velocity.x, 0);

        //choix du parachute
        para_choice();


        if (Iupdate.surlesol)
        {
            Iupdate.parachute = false;
        }

        if (s_input.memo_jet == 0)
        {
            Iupdate.parachute = false;
        }


        // ses infos
        after_parachute = true;
        // A tap clears the flag set just above, so gliding with a tap leaves after_parachute
        // false.
        if (after_parachute == true && number == tap)
        {
            after_parachute = false;
        }

        //reglage velocity
        GetComponent<GestionSpeed>().reglage_velocity();

        // m'infos
        if (number == swape_droit)
        {
            s_input_poule.add_power(number);
        }
        else if (number == swape_gauche)
        {
            s_input_poule.add_power(number);
        }
    }

    public void parachute_fermer(int number, float vitesse)
    {
        //fermeture des sprites
        s_input_poule.parachute.GetComponent<SpriteRenderer>().enabled = false;
        s_input_poule.para_off.GetComponent<SpriteRenderer>().enabled = false;

        if (Iupdate.surlesol && !Iupdate.jumped)
        {
            GetComponent<player_sprite>().desactive_jet();
        }

        //sortie du swipe
        GetComponent<Rigidbody2D>().gravityScale = 3f;


        // ses infos
        if ((number == tap || number == swape_droit || number == 0) && after_parachute == true)
        {
            after_parachute = false;
        }
        else
        {
            // m'infos je peut sauté suite au parachute
            if (s_input.memo_jet < active_para && number == tap && Iupdate.surlesol)
            {
                // Taken only on the ground with memo_jet below active_para.
                Iminijet.pre_jump();

            }
            else if (s_input.number == tap && (Iminijet.jetPret || !Iminijet.jetUtilisation) && s_pouvoir.saut_boster == true)
            {
                // Checks s_input.number, not the number argument. Needs the mini jet ready or
                // unused, and the saut_boster power.
                Iminijet.minij_activ(Iupdate.vitesse);
            }
            else if (number == swape_bas && s_input_poule.memo != null && s_pouvoir.swape_bas)
            {
                // Needs a platform stored in s_input_poule.memo and the swape_bas power.
                GetComponent<choice_update>().disbable_plat(s_input_poule.memo);
            }
            else if (number == swape_droit)
            {
                s_input_poule.add_power(number);
            }
            else if (number == swape_gauche)
            {
                s_input_poule.add_power(number);
            }
        }

        // Landing does not reset the timer here; only FixedUpdate does on launch.
        if (s_input.memo_jet > active_para && Iupdate.surlesol == false)
        {
            time += Time.deltaTime;
        }


        //propulsion et ajout du pouvoir swipe
        transform.Translate((vitesse * Time.deltaTime) * 60, 0f, 0f);
        s_input_poule.power_up(vitesse);

    }

    private void FixedUpdate()
    {
        // The threshold is 0.01 s where touch pressure is supported, 0.06 s otherwise. time > 0.01
        // still demands some airborne time when touchBumper bypasses the threshold.
        if (parachuteCondition(Input.touchPressureSupported ? 0.01f : 0.06f) && time > 0.01f)
        {
            time = 0;
            launchParachute();
        }
    }

    public bool parachuteCondition(float timing = 0.06f)
    {
        // All four must hold: memo_jet above active_para, enough time or touchBumper, the
        // parachute power, and being airborne.
        return s_input.memo_jet > active_para && (time >= timing || s_input.touchBumper) && s_pouvoir.parachute && !Iupdate.surlesol;
    }

    public void launchParachute()
    {
        //launch parachute
        GameObject.Find("music").GetComponent<music>().parachute_open();
        // Only sets the flag and plays the sound; no physics changes here.
        Iupdate.parachute = true;

    }

}
