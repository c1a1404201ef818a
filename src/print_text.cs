/*
 * Labels a marker with its parent's name, which must parse as an integer, and shifts the label
 * left for wider numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class print_text : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
    GetComponent<Text>().text = gameObject.transform.parent.name;
    if (int.Parse(gameObject.transform.parent.name) > 9)
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x - 0.16f, gameObject.transform.position.y, gameObject.transform.position.z);

    }
    // Numbers over 99 also pass the first test, so 120 moves left 0.24 in total, down 0.05, and
    // uses font size 25.
    if (int.Parse(gameObject.transform.parent.name) > 99)
    {
      gameObject.transform.position = new Vector3(gameObject.transform.position.x - 0.08f, gameObject.transform.position.y - 0.05f, gameObject.transform.position.z);
      GetComponent<Text>().fontSize = 25;
    }
	}
}
