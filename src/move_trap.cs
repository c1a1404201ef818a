/*
 * Marker triggers that turn walkers around while they overlap them. "stop droite" sends robots and
 * piranhas left, and "stop gauche" sends them right. A snail is reversed only while its motion
 * points into the marker.
 */
using UnityEngine;

public class move_trap : MonoBehaviour {

    private escargor_move s_escargor_move;

	void OnTriggerStay2D(Collider2D other) {
        // The robot component is looked up on every overlapping frame for both robot and
        // indestructor objects.
        if (other.gameObject.name == "robot(Clone)" || other.gameObject.name == "indestructor(Clone)")
        {
            if (this.gameObject.name == "stop droite(Clone)")
            {
				other.gameObject.GetComponent<robot>().left = true;
				other.gameObject.GetComponent<robot>().right = false;
            }
            if (this.gameObject.name == "stop gauche(Clone)" )
            {
				other.gameObject.GetComponent<robot>().left = false;
				other.gameObject.GetComponent<robot>().right = true;
            }
        }
        if (other.gameObject.name.IndexOf("piranor2(Clone)") == 0)
        {
            // Setting nop and priority each frame keeps the pirana patrolling and blocks its
            // detection of the player. MakeTheRound clears nop again, so the block only lasts
            // while the pirana overlaps the marker.
            other.gameObject.GetComponent<pirana>().nop = true;
            other.gameObject.GetComponent<pirana>().SetPriority(true);
            if (this.gameObject.name == "stop droite(Clone)")
            {
                other.gameObject.GetComponent<pirana>().left = true;
                other.gameObject.GetComponent<pirana>().right = false;
            }
            else if (this.gameObject.name == "stop gauche(Clone)")
            {
                other.gameObject.GetComponent<pirana>().left = false;
                other.gameObject.GetComponent<pirana>().right = true;
            }
        }
        else if (other.name.Contains("escargor_editor"))
        {
            // The component is cached and only looked up again when a different object enters. The
            // test of the component uses Unity's check for destroyed objects.
            if (!s_escargor_move || s_escargor_move.gameObject != other)
            {
                s_escargor_move = other.GetComponent<escargor_move>();
            }

            // get orientation
            if (this.gameObject.name == "stop droite(Clone)" && s_escargor_move.getMove() > 0 ||
                this.gameObject.name == "stop gauche(Clone)" && s_escargor_move.getMove() < 0)
            {
                s_escargor_move.back();
            }
        }
	}
}
