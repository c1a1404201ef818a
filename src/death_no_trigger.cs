using UnityEngine;
#region Desc
/// <summary>
/// @Script death_no_trigger
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gestion de la mort du player sur les element de triger (laser)
/// 
/// Tag de détection de la mort
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
public class death_no_trigger : MonoBehaviour
{

    /// <summary>
    /// Stay fires every physics step during contact, so the player dies even when it spawns or
    /// stands inside the laser.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.name == "poule(Clone)")
        {
            print("pick"); 
            col.gameObject.GetComponent<death>().deathAnim();
            // The player is destroyed right after deathAnim, so anything on it started by that
            // call ends with the object.
            Destroy(col.gameObject); //destruction de l'objet si contact
            GameObject.Find("Main Camera").GetComponent<button>().active_button(); //active le game over
        }
    }
}
