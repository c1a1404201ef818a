/*
 * Animates a UI Image as a looping sparkle. Each frame it grows from zero scale at a random rate,
 * starts fading past 0.75 scale and rotates. On reaching full size it jumps to a small random
 * offset from its start, picks a new rate and restarts opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class fake_particles : MonoBehaviour {

    void Start () {
        t = transform;
        t.localScale = new Vector3(0, 0, 1);
        image = GetComponent<Image>();
        image.color = new Color(1, 1, 1, 1);
        scale_speed = Random.Range(0.005f, 0.02f);
        // Fading covers the last 0.25 of scale, which takes 0.25 / scale_speed frames at 5 ×
        // scale_speed alpha each, or 1.25 in total, so the image is fully clear before every
        // reset.
        fade_speed = scale_speed * 5;
        init_pos = transform.localPosition;
    }

    void fade_out()
    {
        if (image.color.a > 0.0f)
            image.color -= new Color(0.0f, 0.0f, 0.0f, fade_speed);
    }

    void scale()
    {
        // At scale_speed 0.01 the image reaches full size in 100 frames.
        if (t.localScale.x < 1)
            t.localScale += new Vector3(scale_speed, scale_speed, 0);
        else
        {
            // The jitter is measured from the original position, so offsets never add up across
            // cycles.
            t.localPosition = new Vector2(init_pos.x + Random.Range(-0.05f, 0.05f), init_pos.y + Random.Range(-0.05f, 0.05f));
            scale_speed = Random.Range(0.005f, 0.02f);
            fade_speed = scale_speed * 5;
            t.localScale = new Vector3(0, 0, 1);
            image.color = new Color(1, 1, 1, 1);
        }
    }
    void rotate()
    {
        // Vector3.back turns the image 1 degree per frame about z.
        t.Rotate(Vector3.back);
    }

    // Update is called once per frame
    void Update () {
        this.scale();
        if (t.localScale.x > 0.75f)
            fade_out();
        this.rotate();
    }

    Image image;
    float fade_speed;
    float scale_speed;
    Transform t;
    Vector2 init_pos;
}
