/*
 * Handles the switch from intro to title screen. zap skips the intro and shows the title screen at
 * once. Update then counts time from that call, hides the logo and the cool button after 1.5
 * seconds, and enables the tap button after 2 seconds. The UI objects are looked up by name in
 * Awake, so they must exist when the scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class delay_of : MonoBehaviour
{
 
    public float time ;
    private GameObject tap;
    private GameObject cool;
    private GameObject img;
    private GameObject cam;
    public bool is_done;

    void Awake()
    {
      tap = GameObject.Find("tap");
      cool = GameObject.Find("cool");
      img = GameObject.Find("image_logo");
      cam = GameObject.Find("Camera_1");
    }

    // Use this for initialization
    void Start() {
        
    }

    public void zap()
    {
      cam.transform.Find("Animation").gameObject.SetActive(false);
      cam.SetActive(true);
      is_done = true;
      if (GameObject.Find("Intro"))
      GameObject.Find("Intro").SetActive(false);

      cool.GetComponent<Button>().enabled = false;
      cool.GetComponent<Image>().enabled = false;
      img.GetComponent<Image>().enabled = false;
      tap.GetComponent<Button>().enabled = true;
      tap.transform.Find("Ecran_Titre").gameObject.SetActive(true);
      tap.GetComponent<Image>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
      if (is_done)
      {
        // The modulo leaves any frame shorter than 60 seconds unchanged; time is public, so a
        // value set beforehand shortens both delays.
        time += Time.deltaTime % 60;
        if (time >= 1.5f)
        {
          cool.GetComponent<Button>().enabled = false;
          cool.GetComponent<Image>().enabled = false;
          img.GetComponent<Image>().enabled = false;
        }
        if (time >= 2f)
        {
          tap.GetComponent<Button>().enabled = true;
          tap.GetComponent<Image>().enabled = true;

        }
      }
    }
}
