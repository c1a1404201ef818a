/*
 * Handles the player's gestures in water. snb_ended reacts to a finished gesture: side swipes turn
 * the player and drop the buoy, an up swipe raises the buoy when the pouvoir component allows it,
 * a tap on the ground jumps out, and a down swipe disables the remembered platform. Per-frame
 * swimming goes to scaphandre or normal depending on isDivingSuits, and bouee_input to the bouee
 * component.
 */
using UnityEngine;

public class water_input : MonoBehaviour {

  /// <summary>
  /// Base jump force: a tap without the suit jumps straight up with 375, with the suit 525 plus the
  /// given speed sideways.
  /// </summary>
  const int longeur_saut = 400;
  const int swape_gauche = 1;
  const int swape_droit = 2;
  const int swape_bas = 3;
  const int swape_haut = 4;

  public float angle;
  public bool water_ang;
  /// <summary>
  /// Read by an up swipe off the ground: when set, water_ang is cleared instead of set.
  /// </summary>
  public bool descend;

  const int tap = 5;
  public bool poule_eau;
  public bool onWater;
  public float speedWheel;
    public bool isDivingSuits;


  public Rigidbody2D rigid;
  public Transform capteur_eau;
  public bool eau_stop;
  public LayerMask mur;
  public float rayon = 0.03f;
  public float add_remonter = 0.01f;
  choice_update choice;
  update_info Iupdate;
  moving move;

  void Start()
  {
    choice = GetComponent<choice_update>();
    Iupdate = GetComponent<update_info>();
    move = GetComponent<moving>();
    rigid = GetComponent<Rigidbody2D>();
  }
  public bool getIsDivingSuit()
  {
    return isDivingSuits;
  }
  public void setIsDivingSuits(bool etat)
  {
    isDivingSuits = etat;
  }
  /// <summary>
  /// Only codes 1 and 2 act here; every other code passes on to vertical_snb unchanged.
  /// </summary>
  void horizontal_snb(int number)
    {
      if (number == swape_droit)
      {
        move.direction_droit();
        Iupdate.bouee = false;// arret de la bouee quand on est dedans au moment de changer de sens
        onWater = false;
      }
      if (number == swape_gauche)
      {
       move.direction_gauche();
       Iupdate.bouee = false;// arret de la bouee quand on est dedans au moment de changer de sens
       onWater = false;

      }
    }
    void vertical_snb(int number)
    {
       // On the ground the buoy rises with water_ang set; off the ground descend decides
       // water_ang. Both paths need pouvoir's bouee flag and leave the platform.
       if (number == swape_haut && Iupdate.surlesol && GetComponent<pouvoir>().bouee == true)
            {
              GameObject.Find("music").GetComponent<music>().buoy_up();
              choice.sur_plateform = false;
              Iupdate.bouee = true;
              GetComponent<input_poule>().bouee.enabled = true;
              angle = 1f;
              water_ang = true;
              poule_eau = false;
              onWater = true;
            }
        else if(number == swape_haut && GetComponent<pouvoir>().bouee == true)
        {
          GameObject.Find("music").GetComponent<music>().buoy_up();
          if ( descend == true)
          {
            water_ang = false;
          }
          else
          {
            water_ang = true;
          }
          choice.sur_plateform = false;
          Iupdate.bouee = true;
          GetComponent<input_poule>().bouee.enabled = true;
          angle = 1f;
          poule_eau = false;
          onWater = true;
        }
    }
  /// <summary>
  /// The codes are distinct, so at most one helper or branch acts for a given number.
  /// </summary>
  public void snb_ended(int number,float vitesse)
  {
    horizontal_snb(number);
    vertical_snb(number);
    if (number == tap && Iupdate.surlesol == true && isDivingSuits == false) // verif si da pose sur le sol
    {
      // Half gravity while airborne and zeroed Velox make the unsuited jump purely vertical; the
      // platform trigger is switched on for the leap and the water effect started.
      rigid.gravityScale = 0.5f;
      GetComponent<normal>().Velox = 0;
      move.jump(0, longeur_saut - 25);
    choice.sur_plateform = false;
      choice.plateform_trigger(true);
      GetComponent<normal>().SetWaterEffect(true);
     }
     else if(number == tap && Iupdate.surlesol == true && isDivingSuits == true)
     {
      // The suit's speed is set to 0.05 and then zeroed through scaphandre before a stronger jump
      // carrying the given horizontal speed.
      GetComponent<scaphandre>().SetSpeed(0.05f);
      GetComponent<scaphandre>().SpeedZero();
      move.jump(vitesse, longeur_saut + 125);
      choice.plateform_trigger(true);
      choice.sur_plateform = false;
     }
     else if (number == swape_bas)
     {
        // Disables the platform held in input_poule.memo, which that component's Start sets to
        // null.
        choice.disbable_plat(GetComponent<input_poule>().memo);
     }
  }
   public void input_sbn(int number,float vitesse)
   {
    if(isDivingSuits == true)
    {
      GetComponent<scaphandre>().GestionPhysiqueScaphandre(number,vitesse);
    }
    else
    {
      GetComponent<normal>().WaterPhysiqueGestion(number,vitesse);
    }
   }
   /// <summary>
   /// Hides both parachute sprites before each swim step.
   /// </summary>
   public void poule_natation(int number,float vitesse)
   {
      GetComponent<input_poule>().para_off.enabled = false;
      GetComponent<input_poule>().parachute.enabled =false;
      input_sbn(number,vitesse);
   }
   public void bouee_input(int number)
    {
      GetComponent<bouee>().GestionBouee( number);
    }

}
