/*
 * Trigger markers that steer enemies. "stop haut" halts a rising jellyfish so that it coasts,
 * "stop bas" sends it back up, and a guepe that enters either marker is sent back.
 */
using UnityEngine;

public class limitTopAndBot : MonoBehaviour {

    private jellyFish jelly;

    private guepe_move s_guepe_move;

    void OnTriggerEnter2D(Collider2D other) {
        // Caches the jellyFish of the entering object. For other objects this is null, but it is
        // only used in the medusor branch.
        if (jelly == null || jelly.gameObject != other.gameObject){
            jelly = other.gameObject.GetComponent<jellyFish>();
        }
        if (other.gameObject.name.Contains("medusor(Clone)"))
        {
            if (this.gameObject.name == "stop haut(Clone)")
            {
                jelly.down = false;
                jelly.up = false;
                // stay keeps wheelJelly turning while the jellyfish coasts at the top.
                jelly.stay = true;
            }
            else if (this.gameObject.name == "stop bas(Clone)")
            {
                jelly.down = false;
                jelly.up = true;
            }
        }
        else if (other.name.Contains("guepe_editor"))
        {
            if (s_guepe_move == null || s_guepe_move.gameObject != other.gameObject)
            {
                s_guepe_move = other.GetComponent<guepe_move>();
            }
            s_guepe_move.back();
        }
    }

}
