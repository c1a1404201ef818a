/*
 * Turns the wheel under a jellyFish. While the jellyfish rises or stays, the spin slows from 10 to
 * about 2.5 degrees per frame at 60 fps in the negative direction. While it sinks, the wheel turns
 * +1.7 per frame and the spin speed is reset to 10 for the next rise.
 */
using UnityEngine;

public class wheelJelly : MonoBehaviour {
    private float rotate = 10;
    private float i;
	private jellyFish jelly;

    void Update()
    {
        if (Time.timeScale.CompareTo(0) == 0)
            return ;
        // Only a positive overflow is wrapped here. The angle grows in the positive direction only
        // while the jellyfish sinks.
        if (i > 360)
            i = 0;
        if (jelly == null)
            jelly = GetComponentInParent<jellyFish>();
        if (jelly.up == true || jelly.stay == true)
        {
            if (rotate > 2.5f)
                rotate -= 0.1f * Time.deltaTime * 60f;
            i -= rotate * Time.deltaTime * 60f;
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, i);
        }
        else if (jelly.down == true)
        {
            rotate = 10;
            i += 1.7f* Time.deltaTime * 60f;
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, i);
        }
    }
}
