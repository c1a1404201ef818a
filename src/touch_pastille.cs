/*
 * Runs on each numbered level marker of the world map. Start picks the marker's sprite by
 * comparing its number with map_lvl and, on the current marker, plays the arrival effect once.
 * Update opens the level info panel when a single touch lands on any unlocked marker. Setting pop
 * replays the arrival effect for this marker.
 */
using UnityEngine;

public class touch_pastille : MonoBehaviour
{
  private Camera _camera;
  public Sprite bouton_off;
  public Sprite bouton_end;
  private GameObject papy;
  private string effect;
  private float value;
  private GameObject poule;
  private found_lvl s_found_lvl;
  private Canvas info_canvas;
  private int my_lvl = 1;
  private Canvas buttons_zoom;
  public bool pop;
  // Use this for initialization
  void Start()
  {
    s_found_lvl = GameObject.Find("MainCamera").GetComponent<found_lvl>();
    info_canvas = GameObject.Find("info_lvl").GetComponent<Canvas>();
    effect = PlayerPrefs.GetString("isEffect");
    papy = GameObject.Find("info_lvl");
    _camera = GameObject.Find("MainCamera").GetComponent<Camera>();

    if (!PlayerPrefs.HasKey("map_lvl"))
    {
      // Defaults to level 1 so a fresh install unlocks only the first marker.
      PlayerPrefs.SetInt("map_lvl", 1);
    }
    my_lvl = PlayerPrefs.GetInt("map_lvl");
    if (my_lvl < int.Parse(gameObject.name))
    {
      GetComponent<SpriteRenderer>().sprite = bouton_off;
    } else if (my_lvl > int.Parse(gameObject.name))
    {
      GetComponent<SpriteRenderer>().sprite = bouton_end;
    } else
    {
      // isEffect is reset right after this, so the effect plays on one scene load only.
      if (effect == "TRUE")
      {

        _camera.gameObject.GetComponent<AudioSource>().Play();
        if (PlayerPrefs.GetInt("Sound") == 0)
          GameObject.Find("img_poule").GetComponent<AudioSource>().Play();
        GameObject.Find("S_Holy_s").transform.position = transform.position;
        poule = GameObject.Find("img_poule");
        poule.transform.Find("corp (1)").GetComponent<Move_Poule_World_map>().move(GameObject.Find("MainCamera").transform, my_lvl);
        poule.transform.Find("corp (1)").GetComponent<Move_Poule_World_map>().move(poule.transform, my_lvl);
      }
      PlayerPrefs.SetString("isEffect", "FALSE");
    }
    value = PlayerPrefs.GetInt("map_lvl");
    buttons_zoom = GameObject.Find("MainCamera/Canvas").GetComponent<Canvas>();
  }

  void Update()
  {
    if (pop)
    {
      pop = false;
      _camera.gameObject.GetComponent<AudioSource>().Play();
      GameObject.Find("S_Holy_s").transform.position = transform.position;
      poule = GameObject.Find("img_poule");
      poule.transform.Find("corp (1)").GetComponent<Move_Poule_World_map>().move(GameObject.Find("MainCamera").transform, int.Parse(name));
      poule.transform.Find("corp (1)").GetComponent<Move_Poule_World_map>().move(poule.transform, int.Parse(name));
    }
    Vector3 touchposition = _camera.ScreenToWorldPoint(Input.mousePosition);
    // A zero direction makes the raycast a point test of the collider under the pointer.
    RaycastHit2D hit = Physics2D.Raycast(touchposition, Vector2.zero);

    if (Input.touchCount == 1)
    {
      // Ignored while zoomed out beyond 25 or while the info panel is open.
      if (Input.GetTouch(0).phase == TouchPhase.Began
            && _camera.GetComponent<Camera>().orthographicSize <= 25.0f && !papy.GetComponent<Canvas>().enabled && hit.collider != null)
      {

        if (hit.collider != null)
        {
          // Compares the hit marker's number, not this one's, with map_lvl read at Start. Any
          // marker's script can therefore open the touched level, and every collider under the
          // pointer must be named by an integer.
          if (value >= int.Parse(hit.collider.name))
          {
            if (GameObject.Find("Hand_Event") && hit.collider.name == "1")
            {
              PlayerPrefs.SetInt("First_Hand_Event", 1);
              GameObject.Find("Hand_Event").GetComponent<Hand_Event>().Zoom.SetActive(true);
            }
                    // move_img later splits this back into the marker name, so marker 7 stores
                    // level 7.
                    PlayerPrefs.SetString("nameOfLevel", "level " + hit.collider.name);

                    s_found_lvl.activ_elem();
            info_canvas.enabled = true;
            buttons_zoom.enabled = false;
          }
        }
      }
    }
  }
}
