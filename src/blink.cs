/*
 * Blinks a SpriteRenderer or a Light by toggling it every speed frames; is_sprite takes precedence
 * when both flags are set.
 */
using UnityEngine;

public class blink : MonoBehaviour {

    public bool is_light = false;
    public bool is_sprite = true;
    SpriteRenderer sprite;
    Light light_var;
    int i = 0;
    public int speed = 10;
    // Use this for initialization
    void Start () {
        if (is_sprite)
            sprite = GetComponent<SpriteRenderer>();
        else if (is_light)
            light_var = GetComponent<Light>();
    }
	
	// Update is called once per frame
	void Update () {
		// With speed 10 the toggle fires on frames 10, 20 and so on, so one full on-off cycle
		// lasts 20 frames.
		if ((this.i+=1) % speed == 0)
        {
            if (is_sprite)
                sprite.enabled = !sprite.enabled;
            else if (is_light)
                light_var.enabled = !light_var.enabled;
        }
	}
}
