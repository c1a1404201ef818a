/*
 * Spawns the "lavoman" prefab from Resources at this object's starting position about every 2
 * seconds. Spawning stops while the player's update_info reports paused or stop. When the player
 * is missing, it searches for it again and keeps spawning.
 */
using UnityEngine;

public class instance_lavoman : MonoBehaviour 
{
    private GameObject player;
    private float delay;
    private GameObject lav_man;
    private Vector3 pos;
	// Use this for initialization
	void Start () {
        pos = transform.position;
        lav_man = Resources.Load("lavoman") as GameObject;
        player = GameObject.Find("poule(Clone)");
	}

    public void add_player()
    {
        player = GameObject.Find("poule(Clone)");
    }
	
	// Update is called once per frame
	void Update () {
        if (player != null)
        {
            if (player.GetComponent<update_info>().paused == true || player.GetComponent<update_info>().stop == true)
                return;
        }
        else
        {
            add_player();
        }
        // For a normal frame length the modulo leaves deltaTime unchanged, so delay adds up
        // seconds.
        delay += Time.deltaTime % 60f;
        if (delay > 2)
        {
            Instantiate(lav_man, pos, Quaternion.Euler(0.0f, 0.0f, 0.0f));
            delay = 0;
        }
	}
}
