/*
 * Returns a drop to its start on landing: hitting anything tagged "mur" or "plateform" plays
 * "droppletEnd", hides the sprite and moves it back to the position stored in Start.
 */
using UnityEngine;

public class dropplet : MonoBehaviour {

    private Vector2 origin;

	// Use this for initialization
	void Start () {
        origin.x = transform.position.x;
        origin.y = transform.position.y;
	}

    void OnCollisionEnter2D(Collision2D col) {
        if (col.gameObject.tag == "mur" || col.gameObject.tag == "plateform")
        {
            GetComponent<Animation>().Play("droppletEnd");
            GetComponent<SpriteRenderer>().enabled = false;
            transform.position = new Vector2(origin.x, origin.y);
        }
    }
   
}
