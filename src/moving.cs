/*
 * Launches jumps for the player, picks the jump sound, counts jumps in PlayerPrefs for achievement
 * reports, and flips the player's facing. jump and the direction methods write update_info fields:
 * jumped, and vitesse, whose sign follows the facing.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class moving : MonoBehaviour {

   public float scale = 0.75f;
   Rigidbody2D rigid;
   update_info chara_data;

  void Start()
  {
    rigid = GetComponent<Rigidbody2D>();
    chara_data = GetComponent<update_info>();
  }

  /// <summary>
  /// Stores the incremented count first, then reports only when the new total equals 200, 1000 or
  /// 5000, so each report fires on the single jump that reaches it; a missing key reads as 0.
  /// </summary>
  void check_achievement()
  {
    int nb_jump = PlayerPrefs.GetInt("nb_jump");
      PlayerPrefs.SetInt("nb_jump", nb_jump+1);
      if ((nb_jump + 1) == 200)
      {
        Social.ReportProgress("ACHIEVEMENT_ID_JUMP_200", 100.0, (bool sucess) => {
          print("jump 200 Achieve");
        });
      }
      else if ((nb_jump + 1) == 1000)
      {
        Social.ReportProgress("ACHIEVEMENT_ID_JUMP_1000", 100.0, (bool sucess) => {
          print("jump 1000 Achieve");
        });
      }
      else if ((nb_jump + 1) == 5000)
      {
        Social.ReportProgress("ACHIEVEMENT_ID_JUMP_5000", 100.0, (bool sucess) => {
          print("jump 5000 Achieve");
        });
      }
  }

  public void jump(float longeur , float hauteur)
  {

    chara_data.jumped = true;
    // No jump sound plays in submarine mode; otherwise the underwater flag from water_info chooses
    // between the two sounds.
    if(GetComponent<update_info>().sous_marin == false)
    {

      if (GetComponent<water_info>().sous_leau == true)
       {
         GameObject.Find("music").GetComponent<music>().water_jump();
       }
       else
       {
         GameObject.Find("music").GetComponent<music>().jump_sound();
       }
    }
    check_achievement();
    // Turns off collisions between the player layer and layer 12 when the jump starts.
    Physics2D.IgnoreLayerCollision((int)MyLayers.PLAYER, 12, true);
    // Vertical speed is zeroed before the force, so a falling player gets the same lift as a still
    // one.
    rigid.velocity= new Vector2( rigid.velocity.x, 0 );
    rigid.AddForce( new Vector2( longeur , hauteur ) );
  }
  public void direction_gauche()
  {
    // Keeps the size of vitesse and only forces its sign negative.
    chara_data.vitesse = -1f * Mathf.Abs(chara_data.vitesse);
    transform.localScale = new Vector3( -0.7f, 0.7f ,transform.localScale.z );
    // That grandchild's x scale is set opposite to the parent's flip, countering it so the
    // grandchild is not mirrored.
    transform.GetChild(0).GetChild(1).GetChild(0).localScale = new Vector3(-1 , 1, 1);
    GameObject effectForWheel = GameObject.Find("effectForWheel");
    effectForWheel.transform.eulerAngles = new Vector3(effectForWheel.transform.eulerAngles.x , -270 , effectForWheel.transform.eulerAngles.z);
  }
  public void direction_droit()
  {
    chara_data.vitesse = Mathf.Abs(chara_data.vitesse);
    transform.localScale = new Vector3( 0.7f, 0.7f ,transform.localScale.z );
    transform.GetChild(0).GetChild(1).GetChild(0).localScale = new Vector3(1, 1, 1);
    GameObject effectForWheel = GameObject.Find("effectForWheel");
    effectForWheel.transform.eulerAngles = new Vector3(effectForWheel.transform.eulerAngles.x , 270 , effectForWheel.transform.eulerAngles.z);
  }

  /// <summary>
  /// Reads input's gesture code directly: 2 faces right, 1 faces left, and other codes leave the
  /// facing as it is.
  /// </summary>
  public void choice_direction()
  {
      if (GetComponent<input>().number == 2)
      {
        direction_droit();
      }
      else if (GetComponent<input>().number == 1)
      {
        direction_gauche();
      }
  }
}
