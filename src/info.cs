using UnityEngine;

public class info : MonoBehaviour {
    public Sprite etoile;
    

// Use this for initialization
void Start () {
  // Places this object above the higher of the marker and the current level point, midway between
  // them horizontally, as the first stop of move_img.
  float max_btn;
  Vector3 pos;
  Vector3 pos_poule;
  string nbr;
  float delay_x;
  GameObject img_poule;
  GameObject old_pointer;

  max_btn = 0;
  img_poule = GameObject.Find("img_poule");
  nbr = PlayerPrefs.GetInt("map_lvl").ToString();
  // The level point objects are named by their level number, so map_lvl finds the current one.
  old_pointer = GameObject.Find(nbr);
  pos_poule = img_poule.transform.position; //position poule
  pos = old_pointer.transform.position; //position du point de depart

    if (pos_poule.y > pos.y)
      max_btn = pos_poule.y + 1;
    else
        max_btn = pos.y + 1;

    // Half the gap between the two x values, whatever their signs; e.g. 4 and 2 give an offset of 1.
    delay_x = Mathf.Abs(pos_poule.x - pos.x);
    if (delay_x != 0)
      delay_x /= 2;

    if (pos_poule.x > pos.x)
        transform.position = new Vector3(pos_poule.x - delay_x, max_btn, 1);
    else
        transform.position = new Vector3(pos_poule.x + delay_x, max_btn, 1);

    img_poule.GetComponent<move_img>().first_point = this.gameObject;
    pos.x += 0.07f;
    pos.y += 0.5f;
    img_poule.GetComponent<move_img>().old_point = old_pointer;

    img_poule.GetComponent<move_img>().activate = true;
}
}
