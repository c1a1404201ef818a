/*
 * Drives a 2D character while it floats on or dives under water, turning a gesture code into
 * changes on sibling components and on the cached Rigidbody2D. GestionBouee is the public entry
 * point. Underwater, it advances the rise-and-drift motion on every call and lets a downward swipe
 * re-apply the dive setup. On the surface, it zeroes gravity and hands the gesture to action_bouee
 * or to the wheel-driven surface mover. Shared state lives in other components fetched through
 * GetComponent on each access, and Start must run before GestionBouee because that method uses
 * rigid.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class bouee : MonoBehaviour
{
    Rigidbody2D rigid;
    

    /// <summary>
    /// Gesture codes compared against the number argument; a value outside 1 to 5 matches no branch
    /// and only the motion and life-bar steps run.
    /// </summary>
    private const int swape_gauche = 1;
    private const int swape_droit = 2;
    private const int swape_bas = 3;
    private const int swape_haut = 4;
    private const int tap = 5;
    private void Start()
    {
        rigid = this.GetComponent<Rigidbody2D>();
        
    }

    /// <summary>
    /// Only called from the surface branch of GestionBouee when roue_palmer is off. A downward
    /// swipe starts a dive, a tap leaves the water with a jump, and a side swipe only turns the
    /// character.
    /// </summary>
    private void action_bouee(int number)
    {
        if (number == swape_bas)
        {
            this.GetComponent<scaphandre>().ScaphandreActive();
            this.GetComponent<update_info>().bouee = false;
            this.GetComponent<water_input>().descend = false;
            this.GetComponent<input_poule>().bouee.enabled = false;
            this.GetComponent<water_info>().sous_leau = true;
            // Without roue_palmer the dive goes straight down: water_ang is cleared and
            // add_remonter restarts at 0.01, so the later rise in AngulareGestion starts slowly.
            if (!this.GetComponent<pouvoir>().roue_palmer)
            {
                this.GetComponent<water_input>().water_ang = false;
                this.GetComponent<normal>().Velox = 0.00005f;
                this.GetComponent<water_input>().add_remonter = 0.01f;
                this.GetComponent<water_input>().descend = true;
                this.GetComponent<water_info>().noreset = true;
            }
            rigid.gravityScale = 0.2f;
        }
        else if (number == swape_droit)
        {
            this.GetComponent<moving>().direction_droit();
        }
        else if (number == swape_gauche)
        {
            this.GetComponent<moving>().direction_gauche();
        }
        else if(number == tap)
        {
            this.GetComponent<normal>().reprise_etat_normal();
            // Facing comes from the sign of localScale.x: positive jumps right, while zero or
            // negative jumps left.
            if(this.transform.localScale.x > 0)
            {
                this.GetComponent<moving>().direction_droit();
            }else
            {
                this.GetComponent<moving>().direction_gauche();
            }
            if(this.GetComponent<pouvoir>().saut_boster)
            {
                this.GetComponent<minijp>().pre_jump();
            }else
            {
                this.GetComponent<moving>().jump(40,800);
            }
            this.GetComponent<water_input>().onWater = false;
            this.GetComponent<water_input>().poule_eau = false;
            this.GetComponent<update_info>().bouee = false;
        }
    }

    
    /// <summary>
    /// Sets velocity directly, with x equal to angle (mirrored when vitesse is not positive) and y
    /// fixed at 1. Once angle reaches zero it is clamped there and water_ang is cleared.
    /// </summary>
    void angulaire(float vitesse)
    {
        if (this.GetComponent<water_input>().angle > 0)
        {
            this.GetComponent<water_input>().angle -= Time.deltaTime % 95;
        }
        else
        {
            this.GetComponent<water_input>().angle = 0;
            this.GetComponent<water_input>().water_ang = false;
        }
        if (vitesse > 0)
        {
            rigid.velocity = new Vector2(this.GetComponent<water_input>().angle, 1);
        }
        else
        {
            rigid.velocity = new Vector2(- (this.GetComponent<water_input>().angle), 1);
        }
    }

    
    /// <summary>
    /// Cancels physics and moves the transform by hand, scaling each step by Time.deltaTime times
    /// 60. At 60 fps with angle 0.03 and add_remonter 0.01, one call moves 0.03 sideways and 0.01
    /// up. At 30 fps the factor is about 2, so the speed per second stays the same.
    /// </summary>
    void add_courbe(float vitesse)
    {
        rigid.gravityScale = 0;
         rigid.velocity = new Vector2(0, 0);
        if (this.GetComponent<water_input>().angle > 0)
        {
            // Angle decays by 0.0008 per call. From 0.03 it reaches zero after about 38 calls, and
            // then the straight-rise branch takes over.
            this.GetComponent<water_input>().angle -= 0.0008f;
        }else
        {
            this.GetComponent<water_input>().angle= 0;
            this.GetComponent<water_input>().water_ang = false; 
        }
      if (vitesse > 0)
            {
                transform.Translate(this.GetComponent<water_input>().angle * Time.deltaTime * 60, this.GetComponent<water_input>().add_remonter * Time.deltaTime * 60, 0); 
            }else
            {
                transform.Translate(-this.GetComponent<water_input>().angle * Time.deltaTime * 60,this.GetComponent<water_input>().add_remonter * Time.deltaTime * 60, 0);
            }
                
    }
    private void AngulareGestion()
    {
        this.GetComponent<choice_update>().sur_plateform = false;
        
        // Rise speed grows by 0.0008 per call only while it is below 0.04. From 0.01 it stops
        // after 38 steps, at about 0.0404.
        if (this.GetComponent<water_input>().add_remonter < 0.04f)
            {
                this.GetComponent<water_input>().add_remonter += 0.0008f;
            }
             if(this.GetComponent<water_input>().water_ang)
                {
                    // An angle above 0.9 is replaced by 0.03 before the curve is applied.
                    if(this.GetComponent<water_input>().angle > 0.9f)
                    {
                        this.GetComponent<water_input>().angle = 0.03f;
                    }
                    this.add_courbe(this.GetComponent<update_info>().vitesse);
                }else
                {
                    rigid.gravityScale = 0;
                    rigid.velocity = new Vector2(0,0);
                    // Overlap test at capteur_eau against the mur layer mask. While it hits, the
                    // upward step is skipped.
                    this.GetComponent<water_input>().eau_stop = Physics2D.OverlapCircle(this.GetComponent<water_input>().capteur_eau.position, this.GetComponent<water_input>().rayon, this.GetComponent<water_input>().mur);
                    if (!this.GetComponent<water_input>().eau_stop)
                    {
                        transform.Translate(0, this.GetComponent<water_input>().add_remonter * Time.deltaTime * 60.0f, 0);
                    }
                }
    }
    public void GestionBouee(int number)
    {

        if (this.GetComponent<water_info>().sous_leau == true)
        {
            // Runs on every underwater call, whatever the gesture, so callers must invoke this
            // each frame for the motion to continue.
            AngulareGestion();
            if (number == swape_bas)
            {
                this.GetComponent<scaphandre>().ScaphandreActive();
                this.GetComponent<update_info>().bouee = false;
                this.GetComponent<input_poule>().bouee.enabled =false;
                this.GetComponent<water_input>().water_ang = false;
                // With roue_palmer, MoveWater(0) is called instead of setting descend.
                if (!this.GetComponent<pouvoir>().roue_palmer)
                {
                    this.GetComponent<water_input>().descend = true;
                }
                else
                {
                    this.GetComponent<ResetStats>().MoveWater(0);
                }
                this.GetComponent<water_info>().sous_leau = true;
                rigid.gravityScale = 0.2f;
                this.GetComponent<water_input>().add_remonter = 0.01f;
                this.GetComponent<normal>().Velox = 0.00005f;
                this.GetComponent<scaphandre>().SpeedZero();
            }
        }
        else if (this.GetComponent<water_info>().sous_leau == false && this.GetComponent<water_input>().onWater == true)
        {
            // A tap hides the float sprite and raises the platform trigger before action_bouee
            // performs the jump.
            if(number == tap)
            {
                this.GetComponent<update_info>().middle = true;
                this.GetComponent<choice_update>().plateform_trigger(true);
                this.GetComponent<player_sprite>().bouee.GetComponent<SpriteRenderer>().enabled = false;
            }
            rigid.gravityScale = 0;
            this.GetComponent<water_input>().add_remonter = 0.01f;
            // With roue_palmer the gesture is not forwarded. Instead, the wheel control is shown,
            // the diving suit control is hidden, and movement uses speedWheel.
            if (!this.GetComponent<pouvoir>().roue_palmer)
            {
                rigid.velocity = new Vector2(0, 0);
                action_bouee(number);
            }else
            {
                this.GetComponent<input_poule>().waterWheel.enabled = true;
                this.GetComponent<input_poule>().divingSuit.enabled = false;
                this.GetComponent<GestionSpeed>().SurfaceSpeed(0.04f);
                this.GetComponent<moveOnWater>().moveWater(this.GetComponent<water_input>().speedWheel);
            }
            if(this.GetComponent<choice_update>().life_bar.fillAmount < 1)
            {
                this.GetComponent<GestionLifeBar>().ResetBar();
            }
            
            
        }

        // Checked after the branches, so a dive begun by a surface swipe in this same call already
        // drains the bar.
        if(this.GetComponent<water_info>().sous_leau == true && this.GetComponent<update_info>().death == false)
        {
            this.GetComponent<GestionLifeBar>().BarWaterGestion();
        }
        // Runs whatever the water state, so an empty bar triggers drowning on any call.
        if(this.GetComponent<choice_update>().life_bar.fillAmount <= 0)
        {
            this.GetComponent<playerDeath>().MortNoyee();
        }
        

            
    }

}
