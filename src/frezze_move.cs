/*
 * Spawns key prefabs at the "AutelClef(Clone)" altar and moves the camera toward scene landmarks.
 * one_key counts keys and is read and written by SaveAndLoad through PlayerPrefs "one key".
 * origin_engre is meant to be called repeatedly, stepping the camera by cam_speed until it sits
 * within ±0.2 of "pont_levis(Clone)" on both axes, while origin snaps straight onto the altar.
 */
using UnityEngine;
#region Desc
/// <summary>
/// @Script frezze_move
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gère l'instantiation des clées et l'animation de la camera lors du premier niveau
/// 
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
public class frezze_move : MonoBehaviour { 

    #region Declare

    private GameObject key, hotel;      
    /// <summary>
    /// first and velox are only changed by acceleration.
    /// </summary>
    public float cam_speed, first = 2.5f;
    public int one_key;     
    public float velox;             
    /// <summary>
    /// The camera z is set to -cam_zoom while moving.
    /// </summary>
    private float cam_zoom= 115f; 
    /// <summary>
    /// Counts direction tests that fired during one origin_engre call.
    /// </summary>
    private int mouve;
    public float camera_velo;
    private GameObject holy;
    #endregion

    #region Methode
    void Start()
    {
        key = Resources.Load("key") as GameObject;                  
        // Resets the saved key count each time this component starts.
        PlayerPrefs.SetInt("one key", 0);          
    }

    private void pos_keys()
    {
        hotel = GameObject.Find("AutelClef(Clone)");

        if(hotel == null)
        {
            return;
        }
                                          
        // Moves the loaded prefab itself, so the copies from Instantiate appear 0.1 below the
        // altar.
        key.transform.position = new Vector3(hotel.transform.position.x, hotel.transform.position.y - 0.1f, 0);
    }

    /// <summary>
    /// Returns the position of the autel (decalage X)
    /// </summary>
    private float statues(float inter, GameObject hotel)
    {
        float position = hotel.transform.position.x - inter;
        // Each call also raises cam_speed by 0.001.
        cam_speed += 0.001f; 
        return position;
    }
    /// <summary>
    /// Returns the position of the autel (decalage Y)
    /// </summary>
    private float statues_y(float inter, GameObject hotel)
    {
        return hotel.transform.position.y - inter;
    }

    private void acceleration()
    {
        // first drops by velox each call; velox grows by 0.0006 while first > 1.6, then shrinks by
        // 0.001 while it is above 0.005.
        first -= velox;
            if (first > 1.6f) { 
                velox += 0.0006f; 
            }                 
            else if (velox > 0.005f) {
                velox -= 0.001f; 
            }
    }
    /// <summary>
    /// Activation d'une clée lors du premier level
    /// </summary>
    public void key_is_()
    {
        pos_keys();
        if(holy == null)
        {
            holy = GameObject.Find("S_Holy_hit_s");
        }

        if (holy != null)
            holy.GetComponent<ParticleSystem>().Play();

        // Only the first key plays the altar sound and writes "onekey".
        if (one_key == 0)
        {
            PlayerPrefs.SetInt("onekey", 1);
            GameObject.Find("music").GetComponent<music>().key_altar();
        }      
       Instantiate(key);
        one_key++;
    }

    public int setkey()
    {
        return one_key;
    }

    public void add_key(int value)
    {
        one_key = value;
    }

    private bool distance(GameObject distance1, GameObject distance2, float distance)
    {   
        print(Mathf.Abs(distance1.transform.position.x - distance2.transform.position.x)); 
        if (Mathf.Abs(distance1.transform.position.x - distance2.transform.position.x) <= distance)
        {
                return true;
        }

            return false;
    }

    private void first_move(GameObject hotel)
    {
        // Inside the ±0.2 window both tests fire and cancel out: with hotel.x = 10, x = 10.1 moves
        // left then right and adds 2 to mouve; at x = 12 only the left step fires.
        if (transform.position.x >= statues(0.2f, hotel))
        {
            transform.position = new Vector3(transform.position.x - cam_speed, transform.position.y, -cam_zoom);
            mouve++;
        }

        if (transform.position.x <= statues(-0.2f, hotel))
        {
            mouve++;
            transform.position = new Vector3(transform.position.x + cam_speed, transform.position.y, -cam_zoom);
        }
    }

    private void second_mouve(GameObject hotel)
    {
        if (transform.position.y >= statues_y(0.2f, hotel))
        {
            mouve++;
            transform.position = new Vector3(transform.position.x, transform.position.y - cam_speed, -cam_zoom);
        }

        if (transform.position.y <= statues_y(-0.2f, hotel))
        {
            mouve++;
            transform.position = new Vector3(transform.position.x, transform.position.y + cam_speed, -cam_zoom);
        }
    }

    public void cam_began()
    {
        
    }

    public bool origin_engre()
    {
        // Does nothing and reports not arrived while time is paused.
        if(Time.timeScale == 0) { return false; }
        mouve = 0;

        // Finds the drawbridge again if hotel still points at the altar or at nothing.
        if (hotel && hotel.gameObject.name != "pont_levis(Clone)")
        {
            hotel = GameObject.Find("pont_levis(Clone)");
        }
        else if (hotel == null)
        {
            hotel = GameObject.Find("pont_levis(Clone)");
        }
       
        first_move(hotel);
        second_mouve(hotel);

        // Together with the two statues calls, cam_speed grows by 0.003 per call, so the approach
        // speeds up.
        cam_speed += 0.001f;

        // mouve reaches 4 only when both axes are inside their windows, each adding 2; cam_speed
        // is then reset to 0.
        if (mouve >= 4)
        {
            cam_speed = 0;
            return true;
        }
        return false;

    }

    public bool origin()
    {
        mouve = 0;

        if (hotel && hotel.name != "AutelClef(Clone)")
        {
            hotel = GameObject.Find("AutelClef(Clone)");
        }
        else if (hotel == null)
        {
            hotel = GameObject.Find("AutelClef(Clone)");
        }

        if (holy == null)
        {
            holy = GameObject.Find("S_Holy_hit_s");
        }

        // Turns off the compass before snapping onto the altar; arrival is immediate, so this
        // always returns true.
        GameObject.Find("Main Camera/Compas").GetComponent<Compas_Behaviour>().desactivate();
        transform.position = new Vector3(hotel.transform.position.x, hotel.transform.position.y, transform.position.z);

        return true;
    }
    #endregion
}
