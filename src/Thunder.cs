/*
 * Spawns lightning strikes or a flash under this object at random intervals. The first event comes
 * 3 to 10 seconds after start; each later one comes min to max seconds after the previous one.
 */
using UnityEngine;

public class Thunder : MonoBehaviour {

    float random_value;
    public GameObject thunder;
    public GameObject flash;
    public float min = 3,max = 10;
	// Use this for initialization
	void Start ()
    {
        // The first delay uses a fixed 3 to 10 range, not min and max.
        random_value = (Time.time + Random.Range(3f, 10f));
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (Time.time >= random_value)
        {
            random_value = (Time.time + Random.Range(min, max));
            // The integer Range excludes its upper bound and yields 0 to 9, so 9 events in 10 are
            // strikes and 1 in 10 is a flash.
            if (Random.Range(0, 10) != 0)
            {
                // Only a roll of 0 to 2 equal to number.ONE plays the thunder sound; other strikes
                // are silent.
                if (Random.Range(0, 3) == (int)number.ONE)
                    GameObject.Find("music").GetComponent<music>().thunder_solo();
                GameObject clone = Instantiate(thunder);
                clone.transform.SetParent(this.transform);
                // Placed high above this object at local y 150, with a random x between -7 and 7.
                clone.transform.localPosition = new Vector3(Random.Range(-7f, 7f), 150, -1.84f);
            }
            else
            {
                GameObject clone = Instantiate(flash);
                GameObject.Find("music").GetComponent<music>().thunder_solo();
                clone.transform.SetParent(this.transform);
                clone.transform.localPosition = Vector3.zero;
            }
        }
	}
}
