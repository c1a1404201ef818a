using UnityEngine;
#region Desc
/// <summary>
/// @Script death_enemis_trigger
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gestion de la collision des roue du player pour destruction du robot lourd et des mini abeilles
/// 
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
//permet de savoir quand on tape sur les ennemies avec les roues  
public class death_enemis_trigger : MonoBehaviour {
    #region Declare
    public GameObject parent; //l'enemis a coller
    private bool my_death;
    #endregion
  
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name == "roues")
        {
            if (gameObject.name == "robot_death" && !my_death)
            {
                GameObject.Find("music").GetComponent<music>().kill_enemy();
                other.gameObject.GetComponent<particule>().dead_ennemis();
                // my_death keeps a robot from being killed twice while the wheels stay in the
                // trigger.
                other.gameObject.GetComponent<roue_player>().pos_robot(other.gameObject.GetComponent<roue_player>().player, parent);
                other.gameObject.GetComponent<roue_player>().player.GetComponent<moving>().jump(0, 500f);
                parent.GetComponent<Rigidbody2D>().gravityScale = 2; //le robot tomber 
                parent.GetComponent<robot>().death = true; //le robot est mort    
                parent.GetComponent<Rigidbody2D>().isKinematic = false; //le robot tomber 
                // The edge collider is removed so the falling robot no longer blocks the player.
                Destroy(parent.GetComponent<EdgeCollider2D>()); //les collider quand l'enemis tomebe vers le haut  
                parent.GetComponent<Rigidbody2D>().AddForce(new Vector2(75, 350));
                my_death = true;
            }
            else if (gameObject.name == "batDeath"){
                print("qwertyopas");
            }
        }          
    }
}
