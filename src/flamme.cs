/*
 * Kills the player on contact by setting update_info.deadInci, playing the death animation and
 * showing the camera's button. son plays the gargouille sound on every other call, and only within
 * 5 units of "music".
 */
using UnityEngine;
#region Desc
/// <summary>
/// @Script flamme
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gère la colision avec les flammes
/// 
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
public class flamme : MonoBehaviour {
    /// <summary>
    /// Alternates on each son call; reset clears it.
    /// </summary>
    private bool son1;
    
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "poule(Clone)")
        {
            print("fire");
            col.gameObject.GetComponent<update_info>().deadInci = true;
            col.gameObject.GetComponent<death>().deathAnim();
            GameObject.Find("Main Camera").GetComponent<button>().active_button();
        }
    }

    public void reset()
    {
        son1 = false;
    }
    public void son()
    { 
        // When son1 is false it may play the sound and sets son1; otherwise it only clears son1.
        if (son1 == false)
        {
            if (Vector2.Distance(transform.position, GameObject.Find("music").transform.position) < 5f)
            {
                GameObject.Find("music").GetComponent<music>().gargouille_cm();
            }
            son1 = true;
        }
        else
        {
            son1 = false;
        }
    }
}
