/*
 * Spins an object around z. Its name selects the start angle and speed. "roue_loading" turns 10
 * degrees per frame at 60 fps. "Image" uses unscaled time so that it keeps turning while the game
 * is paused.
 */
using UnityEngine;

public class rotation : MonoBehaviour {
    private float rota;
    public 	bool right = true;
    private float speed = 0.7f;
    // Use this for initialization
    void Start () {
        if (this.gameObject.name == "roue_load")
            rota = 4;
        if (this.gameObject.name == "engrenage C")
            rota = 2.3f;
        if (this.gameObject.name == "engrenage E")
            rota = 2.5f;
    }
	
	// Update is called once per frame
	void Update () {
        if (Time.timeScale == 0 && name != "Image")
            return ;
        // Past ±360 the angle is reset. "Image" then reverses its direction, and any other object
        // sets speed to 1, up from its starting 0.7.
        if ((rota < -360 || rota > 360)) {
            if (name == "Image")
                speed *= -1;
            else
                speed = 1;
            rota = 0;
        }
        if (this.gameObject.name == "roue_loading")
            rota -= 10 * Time.deltaTime * 60;
        else
            rota -= 2 * speed * (name == "Image" ? Time.unscaledDeltaTime : Time.deltaTime) * 60;
        if (right)
			transform.rotation = Quaternion.Euler(0.0f, 0.0f, rota);
		else
			transform.rotation = Quaternion.Euler(0.0f, 0.0f, -rota);
	}
}
