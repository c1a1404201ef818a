/*
 * Places the map image above the marker of the saved level and centres the main camera on it. It
 * then computes the horizontal part of each 0.08 movement step toward old_point.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class move_img : MonoBehaviour {
  private Vector3 pos;
  private string lvl_name;
  private GameObject cam;
  private string zoom;
  private float Distance_x;
  private float Distance_y;
  private float avancerx;
  private float Distance_total;
  public GameObject first_point;
  public GameObject old_point;
  public bool activate;
  private const float time = 0.05f;
  private string[] zone;
  public GameObject corp;
  private Transform effect;

    // Use this for initialization
    void Awake () {
      zoom = PlayerPrefs.GetString("first_zoom");
      if (PlayerPrefs.HasKey("nameOfLevel"))
      {
        lvl_name = PlayerPrefs.GetString("nameOfLevel");
        // Splits on a space, so a saved name such as level 12 gives marker 12; a name without a
        // space leaves the image where it is.
        zone = Regex.Split(lvl_name, " ");
      if (zone.Length > 1)
      {
       // An unknown marker falls back to marker 1, as does a missing level name below.
       if (GameObject.Find(zone[1]) == null)
        {
            pos = GameObject.Find("1").transform.position;
            transform.position = new Vector3(pos.x, 0.2f + pos.y, 1);
        }
        else
        {
            pos = GameObject.Find(zone[1]).transform.position;
            transform.position = new Vector3(pos.x, 0.2f + pos.y, 1);
        }
      }
      }
      else
      {
          pos = GameObject.Find("1").transform.position;
          transform.position = new Vector3(pos.x, 0.2f + pos.y, 1);
      }
        pos = transform.position;
        pos.z = 0.0f;
        cam = GameObject.Find("MainCamera");
        cam.transform.position = pos;
      if (zoom == "FALSE")
      {
        cam.GetComponent<Camera>().orthographicSize = 7.0f;
      }
      effect = GameObject.Find("Stars_effect").transform;
      effect.gameObject.SetActive(false);
      effect.transform.position = this.transform.position;
      effect.gameObject.SetActive(true);
    }

    void Start()
    {
        //def des valeurs;
        Distance_x = Mathf.Abs(transform.position.x) - Mathf.Abs(old_point.transform.position.x);
        Distance_y = Mathf.Abs(transform.position.y) - Mathf.Abs(old_point.transform.position.y);
        Distance_total = Distance_x + Distance_y;
        // Equals Distance_x times 0.08 over Distance_total, so Distance_x 3 and Distance_y 1 give
        // 0.06; the sign flips when the image lies right of old_point.
        avancerx = Distance_x / (Distance_total / 0.08f);
        if (transform.position.x > old_point.transform.position.x)
            avancerx = -avancerx;
    }
}
