/*
 * Kills the player on contact by calling death.deathAnim, and first flags monster when this object
 * is named killPlayer. It then calls active_button on Main Camera's button component.
 */
using UnityEngine;

public class pick : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.name == "poule(Clone)")
        {
            if (this.gameObject.name == "killPlayer")
            {
                col.gameObject.GetComponent<death>().monster = true;
            }
            col.gameObject.GetComponent<death>().deathAnim();
            GameObject.Find("Main Camera").GetComponent<button>().active_button();
      
        }
    }
}
