/*
 * While this child trigger overlaps a wall-layer collider, starts the parent Plancton's respawn
 * with shrink rate 15 and a 2 s pause.
 */
using UnityEngine;

public class destroy_plancton : MonoBehaviour
{
    Transform t;
    Plancton plancton;

    void Start()
    {
        t = transform;
        plancton = t.parent.GetComponent<Plancton>();
    }

    void OnTriggerStay2D(Collider2D colid)
    {
        if (colid.gameObject.layer == (int)MyLayers.MUR)
        {
            StartCoroutine(plancton.my_death(15, 2));
        }
    }
}
