/*
 * Kills a flymouse enemy, either when kill is called with a player or when the player enters this
 * trigger while this object is named "batDeath". Both paths hide children 3 and 4, show child 2,
 * and append the enemy's origin to the player's item_map.pos_flymouse. They then turn off the
 * enemy's colliders and let it fall upside down under gravity. SaveAndLoad.Saves later stores
 * pos_flymouse for the level.
 */
using UnityEngine;
using System.Globalization;
#region Desc
/// <summary>
/// @Script death_enemis
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gestion de la mort des abeille lors du coup de talon + update mur de flymouse
/// 
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
public class death_enemis : MonoBehaviour {
    #region Declare
    /// <summary>
    /// Enemy object carrying the flymouse, Rigidbody2D and SpriteRenderer components changed here.
    /// </summary>
    public GameObject parent; 
    #endregion
    #region Method
    /**
        Kill les abeille avec le boost suivant le player
        @param GameObject player
    */
    public void kill(GameObject player)
    {
        transform.parent.GetChild(3).gameObject.SetActive(false); //les trigger d'animation
        transform.parent.GetChild(4).gameObject.SetActive(false);
        transform.parent.GetChild(2).gameObject.SetActive(true); //bac a particule

        // Adds a ":" only when the string already exists. For example, null becomes "3.5,2", and a
        // second kill makes it "3.5,2:7,1.25".
        if (player.GetComponent<item_map>().pos_flymouse != null)
        {
            player.GetComponent<item_map>().pos_flymouse += ":";
        }

        // Invariant culture keeps "." as the decimal point, so the "," between x and y stays
        // unambiguous.
        player.GetComponent<item_map>().pos_flymouse += parent.GetComponent<flymouse>().origin.x.ToString(CultureInfo.InvariantCulture) + "," + parent.GetComponent<flymouse>().origin.y.ToString(CultureInfo.InvariantCulture);

        // Disables the root collider and all child BoxCollider2Ds, so the falling body no longer
        // hits anything.
        parent.GetComponent<flymouse>().GetComponent<BoxCollider2D>().enabled = false;

        parent.GetComponent<flymouse>().isDead = true;
        parent.GetComponent<flymouse>().GetComponent<Animation>().enabled = false;
        BoxCollider2D[] colliders = parent.GetComponent<flymouse>().GetComponentsInChildren<BoxCollider2D>();
        foreach (BoxCollider2D col in colliders)
        {
            col.enabled = false;
        }

        // Turning kinematic off with gravityScale 2 lets it fall, and sortingOrder 100 draws it
        // above the scene.
        parent.GetComponent<Rigidbody2D>().isKinematic = false;
        parent.GetComponent<Rigidbody2D>().gravityScale = 2f;
        parent.GetComponent<SpriteRenderer>().sortingOrder = 100;

        // Pushes it up and to the right, then negates y scale to flip it upside down.
        parent.GetComponent<Rigidbody2D>().AddForce(new Vector2(50.0f, 150f));
        parent.transform.localScale = new Vector2(parent.transform.localScale.x, -parent.transform.localScale.y);       
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Reacts only to the player and only on the object named "batDeath".
        if (col.gameObject.name == "poule(Clone)" && gameObject.name == "batDeath")
        {            
            GameObject.Find("music").GetComponent<music>().kill_enemy();
            transform.parent.GetChild(3).gameObject.SetActive(false); //les trigger d'animation
            transform.parent.GetChild(4).gameObject.SetActive(false);
            transform.parent.GetChild(2).gameObject.SetActive(true); //bac a particule
            col.transform.GetChild(0).GetChild(0).GetComponent<particule>().dead_ennemis();
            // Bounces the player upward unless the jetpack is active.
            if (!col.gameObject.GetComponent<update_info>().jetpack)
            {
                col.gameObject.GetComponent<moving>().jump(0, 500f);
            }

            if (col.gameObject.GetComponent<item_map>().pos_flymouse != null)
            {
                col.gameObject.GetComponent<item_map>().pos_flymouse += ":";
            }

            col.gameObject.GetComponent<item_map>().pos_flymouse += parent.GetComponent<flymouse>().origin.x.ToString(CultureInfo.InvariantCulture) + "," + parent.GetComponent<flymouse>().origin.y.ToString(CultureInfo.InvariantCulture);
            
            parent.GetComponent<flymouse>().GetComponent<BoxCollider2D>().enabled = false;
          
            parent.GetComponent<flymouse>().isDead = true;
            parent.GetComponent<flymouse>().GetComponent<Animation>().enabled = false;

            BoxCollider2D[] colliders = parent.GetComponent<flymouse>().GetComponentsInChildren<BoxCollider2D>();
            foreach (BoxCollider2D collider in colliders)
            {
                collider.enabled = false;
            }
               
            parent.GetComponent<Rigidbody2D>().isKinematic = false;
            parent.GetComponent<Rigidbody2D>().gravityScale = 2f;
            parent.GetComponent<SpriteRenderer>().sortingOrder = 100;

            parent.GetComponent<Rigidbody2D>().AddForce(new Vector2(50.0f, 150f));
            parent.transform.localScale = new Vector2(parent.transform.localScale.x, -parent.transform.localScale.y);
        }
    }
    #endregion

}
