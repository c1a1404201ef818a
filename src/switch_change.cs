/*
 * Cycles this object's SpriteRenderer through the elem sprites, showing the next one about every
 * 0.2 seconds and wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class switch_change : MonoBehaviour {
    public Sprite[] elem;
    private int i;
    private float delay;
    private SpriteRenderer sprite;
    // Use this for initialization
    void Start() {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update() {

        // The modulo binds before the addition, so each frame adds its elapsed seconds to delay.
        delay = delay + Time.deltaTime % 60;
        if(delay > 0.2f)
        {
            sprite.sprite = elem[i];
            i++;
            if (i >= elem.Length) i = 0;
            delay = 0;
        }
    }
}
