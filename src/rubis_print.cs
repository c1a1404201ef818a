/*
 * Shows a collected count out of six as text and by tinting six images, reading the count from an
 * item_map on a spawned object.
 */
using UnityEngine;
using UnityEngine.UI;

public class rubis_print : MonoBehaviour 
{
	private Text text;
	private item_map script;
	public GameObject[] rubis;



	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text>();
	}

	public void active_Start()
	{
		// The item_map is cached, so the scene search repeats only until that object exists.
		if (!script && GameObject.Find ("poule(Clone)")) {
			script = GameObject.Find ("poule(Clone)").GetComponent<item_map> ();
		}
		if (script) 
		{
			text.text = script.piece + "/" + 6;

			for (int i = 1; i <= 6; i++) 
			{
				// With piece 2, images 0 and 1 turn white and images 2 to 5 turn grey.
				if (i <= script.piece) {
					rubis [i - 1].GetComponent<Image> ().color = Color.white;
				}
				else {
					rubis [i - 1].GetComponent<Image> ().color = Color.grey;
				}
			}
		}
		
	}
}
