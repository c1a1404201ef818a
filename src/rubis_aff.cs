/*
 * Reveals one rubis icon, numbered by its object name, if the player holds at least that many
 * pieces; the icons appear one after another.
 */
using UnityEngine;
using UnityEngine.UI;

public class rubis_aff : MonoBehaviour {
	
    private float timer; 
    bool good;
    bool sound;
    // Use this for initialization
    void Start () {
    sound = false;
		if (int.Parse(gameObject.name) > GameObject.Find("poule(Clone)").GetComponent<item_map>().piece)
		{
			GetComponent<Image>().color = Color.clear;
			good = false;
		}
		else
		{
			transform.localScale = transform.localScale * 5;
			 GetComponent<Image>().color = Color.clear;
			good = true;
      // Staggers reveals by a quarter second per number: icon 1 after 0.25 s, icon 4 after 1 s.
      timer = Time.time + (int.Parse(gameObject.name)) / 4f;
		}
    }

   

    // Update is called once per frame
    void Update () {
        if (Time.time > this.timer && good == true)
        {
        // The sound plays only on the first frame past the timer, while scale and colour keep
        // easing every frame.
        if (!sound)
        {
          GameObject.Find("music").GetComponent<music>().rubis_1(int.Parse(gameObject.name) - 1);
          sound = true;
        }
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.8f, 1.04f, 1), 0.2f);
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.white, 0.1f);
        }
	}
}
