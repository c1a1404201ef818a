/*
 * Turns the spot's trigger contacts with the chicken into the wasp's attack flag. Each enter or
 * stay callback sets attack and adds 2 to a counter. Update removes 1 per frame, caps the counter
 * at 50, and clears attack once it is empty.
 */
using UnityEngine;

public class guepe_trigger : MonoBehaviour
{

    public guepe_move guepe;
    private int attack;

    private void OnTriggerEnter2D(Collider2D colid)
    {
        if (colid.name == "poule(Clone)")
        {
            guepe.attack = true;
            attack += 2;
        }
    }

    private void OnTriggerStay2D(Collider2D colid)
    {
        if (colid.name == "poule(Clone)")
        {
            guepe.attack = true;
            attack += 2;
        }
    }

    private void OnTriggerExit2D(Collider2D colid)
    {
        if (colid.name == "poule(Clone)")
        {
            guepe.attack = false;
        }
    }

    void Update()
    {
        if (attack > 0)
            attack--;
        else if (guepe.attack)
            guepe.attack = false;

        if (attack > 50)
        {
            guepe.attack = true;
            attack = 50;
        }
    }
}
