/*
 * Converts gesture codes into a short horizontal dash and facing changes for the player, and
 * routes regular movement to the parachute component. add_power arms power from a side swipe in
 * the direction already travelled, and power_up spends it over later calls. mouvement_poule
 * refreshes platforms through choice_update, then picks the closed or open parachute handler from
 * the update_info flag.
 */
using UnityEngine;

public class input_poule : MonoBehaviour
{
    public int saut = 220;
    const int swape_gauche = 1;
    const int swape_droit = 2;
    const int swape_bas = 3;const int swape_haut = 4;
    const int tap = 5;
    const int stationnaire = 6;
    public int lenghtOfJump;
    const int button = 7;
    public bool after_parachute;
    int power;
    float vitesse_max = 2.5f;
    public bool minijet_use;
    const int active_minijet = 5;
    const int active_para = 7;

    public GameObject memo;

    public SpriteRenderer parachute;
    public SpriteRenderer para_off;
    public SpriteRenderer divingSuit;
    public SpriteRenderer waterWheel;
    public SpriteRenderer bouee;
    public SpriteRenderer minijet;
    public SpriteRenderer subMarin;
    public SpriteRenderer roue;
    Rigidbody2D rigid;

    bool sound;

    choice_update choice;
    update_info Iupdate;
    parachute para;
    GameObject speed_effect;

    void Awake()
    {
      rigid = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        choice = GetComponent<choice_update>();
        Iupdate = GetComponent<update_info>();
        para = GetComponent<parachute>();
        rigid = GetComponent<Rigidbody2D>();
        memo = null;
        after_parachute = false;
        sound = false;
        speed_effect = transform.Find("speed_effect").gameObject;
    }
    // il permet de reset la variable  power lorsque la condition d'utilistion de l'objet n'est plus verifier par exemple : utiliser le MiniJet quand on est plus a coté d'une ganche
    public void resetPower()
    {
      power = 0;
    }
    /// <summary>
    /// A right swipe arms power 30 only while vitesse is already positive, a left swipe -30 only
    /// while it is negative; either swipe still turns the player through moving.
    /// </summary>
    public void add_power(int number)
    {
        if (number == swape_droit)
        {
          if ( Iupdate.vitesse > 0)
            {
              power = 30;
            }
          GetComponent<moving>().direction_droit();
        }
        if (number == swape_gauche)
        {
          if (Iupdate.vitesse < 0)
            {
              power = -30;
            }
          GetComponent<moving>().direction_gauche();
        }
    }
    /// <summary>
    /// Each call with power armed pushes by power times the frame factor and steps power one
    /// further from zero; at 45 it is cleared, so 30 through 44 give 15 boosted calls. Speed over
    /// 2.5 is clamped to 2.5 with the sign of vitesse, not of the current velocity.
    /// </summary>
    public void power_up(float vitesse)
    {
        if ( power != 0)
        {
          if ( !sound)
          {
            sound = true;
          }
          if ( Mathf.Abs(power) >= 45)
          {
            power = 0;
            sound = false;
          }
          if ( Mathf.Abs(power) >= 30)
          {
            speed_effect.SetActive(true);
            rigid.AddForce( new Vector2( power * Time.deltaTime * 60, 0));

            if ( Mathf.Abs(rigid.velocity.x) > Mathf.Abs(vitesse_max))
            {

                rigid.velocity = new Vector2( (vitesse > 0) ? vitesse_max : -vitesse_max,rigid.velocity.y);
            }

            power += (power > 0) ? 1 : -1;
          }
        }
    }

    /// <summary>
    /// Moves horizontal speed 0.2 toward zero per call, for example 0.5 becomes 0.3.
    /// </summary>
    void reglage_velocity()
    {
      if (rigid.velocity.x > 0)
      {
        rigid.velocity = new Vector2(rigid.velocity.x - 0.2f,rigid.velocity.y);
      }
      if (rigid.velocity.x < 0)
      {
        rigid.velocity = new Vector2(rigid.velocity.x + 0.2f,rigid.velocity.y);
      }
    }

  /// <summary>
  /// Platforms are refreshed first; then both parachute handlers receive the same gesture code and
  /// speed.
  /// </summary>
  public void  mouvement_poule( int number,float vitesse)
  {
    choice.activ_plateform();
        if( Iupdate.parachute == false)
        {
          para.parachute_fermer( number,vitesse);
        }
        else if( Iupdate.parachute == true)
        {
          para.parachute_ouvert( number,vitesse);
        }
  }
}
