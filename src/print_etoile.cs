/*
 * Shows a star on a map marker, whose grandparent's name is the level number, once that level is
 * reached, and lights it only if its saved key exists.
 */
using UnityEngine;

public class print_etoile : MonoBehaviour {
	

	// Use this for initialization
	void Start () {

    GetComponent<SpriteRenderer>().sprite =  GameObject.Find("sprite").GetComponent<info>().etoile;
    string nom = PlayerPrefs.GetString("nameOfLevel");
    if (PlayerPrefs.GetInt("map_lvl") >= int.Parse(gameObject.transform.parent.parent.name))
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }
    if (nom == null)
      return;
    // The key joins this object's name, the text level and the grandparent's number, with no space
    // before level.
    if (PlayerPrefs.HasKey(this.gameObject.name + "level " + gameObject.transform.parent.parent.name))
    {
        transform.Find("Shadow").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);
        GetComponent<SpriteRenderer>().color = Color.white;
    } else
    {
        transform.Find("Shadow").GetComponent<SpriteRenderer>().color = Color.clear;
        GetComponent<SpriteRenderer>().color = Color.clear;
    }
    }
}
