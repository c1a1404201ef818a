/*
 * Switches off this object's Animator when disable runs.
 */
using UnityEngine;

public class disable_anim : MonoBehaviour {

    void disable()
    {
        this.gameObject.GetComponent<Animator>().enabled = false;
    }
}
