/*
 * Builds a four-layer parallax setup from scene objects named backgrounds, farmiddlegrounds,
 * middlegrounds and foregrounds, and sets a scale for each layer. It also offers a helper that
 * moves every direct child of an object to one z depth.
 */
using UnityEngine;

public class backgroundCamera : MonoBehaviour
{
    public Transform[] background; // Array (list) of backgrounds to be parallaxed.
    public float[] parallaxScales; // The proportional amount of parallax which is individual for each of the background planes.

    // Use this for initialization
    void Start()
    {
		GameObject backgrounds = GameObject.Find ("backgrounds");
		GameObject farmiddlegrounds = GameObject.Find ("farmiddlegrounds");
		GameObject middlegrounds = GameObject.Find ("middlegrounds");
		GameObject foregrounds = GameObject.Find ("foregrounds");
        // Start replaces anything assigned in the inspector, and every Find must succeed or
        // GetComponent throws.
        background = new Transform[4];
        background[0] = backgrounds.GetComponent<Transform>();
        background[1] = farmiddlegrounds.GetComponent<Transform>();
        background[2] = middlegrounds.GetComponent<Transform>();
        background[3] = foregrounds.GetComponent<Transform>();
        parallaxScales = new float[background.Length];

        // Scales rise in the same order as background, so index 3 (foregrounds) gets the full
        // factor of 1.
        parallaxScales[0] = 0.7f;
        parallaxScales[1] = 0.8f;
        parallaxScales[2] = 0.9f;
        parallaxScales[3] = 1;
    }
    public void giveZToChild(GameObject obj, float value)
    {
        // Only x and y are kept, so value 5 moves a child at (1, 2, 0) to (1, 2, 5).
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            obj.transform.GetChild(i).transform.position = new Vector3(obj.transform.GetChild(i).transform.position.x,
            obj.transform.GetChild(i).transform.position.y,
            value);
        }
    }

}
