using UnityEngine;
#region Desc
/// <summary>
/// @Script death_no_stay
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gestion de la mort du player avec le killPlayer
/// 
/// Tag de détection de la mort
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
//permet de dire si la poule collide avec cette element kill player
public class death_no_stay : MonoBehaviour {
    // colision des objects qui font mal a la poule   

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "poule(Clone)") {
            // These hazard names mark the death as caused by a monster; any other name still
            // kills, just without that flag.
            if (gameObject.name == "kill_play" || gameObject.name == "guepe_editor" ||  gameObject.name == "killPlay" || gameObject.name == "medusor")
            {
                other.gameObject.GetComponent<death>().monster = true;
            }

            other.gameObject.GetComponent<death>().deathAnim();
            GameObject.Find("Main Camera").GetComponent<button>().active_button(); //active le bouton 
            if (gameObject.name == "piranor(Clone)")
            {
                // A piranha kill also tells the piranha, on top of the player death.
                gameObject.GetComponent<pirana>().IkillPriority();
            }
        } else if (other.name == "subMarin")
        {
            if (gameObject.name == "kill_play" || gameObject.name == "guepe_editor" || gameObject.name == "killPlay" || gameObject.name == "medusor")
            {
                other.transform.parent.GetComponent<death>().monster = true;
            }

            other.transform.parent.GetComponent<death>().deathAnim();
            GameObject.Find("Main Camera").GetComponent<button>().active_button(); //active le bouton 
        }
    }
}
