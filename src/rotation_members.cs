/*
 * Swings this object's z rotation back and forth between min and max, or turns it freely when
 * limit is off. Under an escargor_editor grandparent it freezes while that snail's my_death is
 * true.
 */
using UnityEngine;

public class rotation_members : MonoBehaviour {

    // Use this for initialization
    public float rota;
    public float rotation_speed;
    public float max;
    public float min;
    public bool limit = true;
    escargor_move parent;
    int speed = 1;

    void Start () {
        if (transform.parent &&
            transform.parent.parent &&
            transform.parent.parent.name.Contains("escargor_editor"))
        {
            parent = transform.parent.parent.GetComponent<escargor_move>();
        }
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (parent != null)
        {
            if (parent.my_death)
                return;
        }
        // Skips the step while Time.timeScale equals number.ZERO.
        if (Time.timeScale == (int)number.ZERO)
            return;
        if (limit)
            if (this.rota <= min || this.rota >= max)
                this.speed = -this.speed;

        // In FixedUpdate deltaTime is the fixed step, and × 60 makes rotation_speed degrees per
        // 1/60 s: a 0.02 s step with speed 2 turns 2.4 degrees.
        this.rota -= (this.rotation_speed * Time.deltaTime * 60) * speed;

        if (limit)
            this.rota = this.rota > max ? max : (this.rota < min ? min : this.rota);

        transform.rotation = Quaternion.Euler(0, 0, this.rota);
    }
}
