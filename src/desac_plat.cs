/*
 * On each physics step this trigger overlaps a plateform-tagged object, it passes that object to
 * the parent's choice_update.disbable_plat.
 */
using UnityEngine;

public class desac_plat : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "plateform")
        {
            gameObject.transform.parent.GetComponent<choice_update>().disbable_plat(other.gameObject);
        }
    }
}
