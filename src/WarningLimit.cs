/*
 * Shows one copy of main while the poule clone, when not sous_marin, is inside this trigger;
 * leaving destroys it.
 */
using UnityEngine;

public class WarningLimit : MonoBehaviour {
    public GameObject main;

    private GameObject tmp_main = null;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "poule(Clone)" && !col.gameObject.GetComponent<pouvoir>().sous_marin && tmp_main == null)
        {
            tmp_main = Instantiate(main);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.name == "poule(Clone)" && tmp_main != null)
        {
            Destroy(tmp_main);
            // Cleared so the next entry can spawn again.
            tmp_main = null;
        }
    }
}
