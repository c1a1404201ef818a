/*
 * Drives the title screen tap. tap starts a blink of the title image and, in parallel, a fade to
 * black that lowers the camera music. When the fade ends, it loads the next level either through
 * charg_my_lvl or the level instance scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tap_change : MonoBehaviour {

   private GameObject cam;
   private GameObject taps;
   private Image tap_screen;
   private bool change_map;
	 public AudioClip tapsound;
	private float timer;

void Awake()
{
   cam = GameObject.Find("Camera_1");
   tap_screen = GameObject.Find("Canvas/tap/Ecran_Titre/tap_screen").GetComponent<Image>();
   tap_screen.transform.parent.gameObject.SetActive(false);
	 timer = Time.time;
}

    // Use this for initialization
   void Start () {
		taps = GameObject.Find("Canvas/cool");
		taps.SetActive(false);
    }

  public void tap()
  {
    PlayerPrefs.SetString("first_zoom", "TRUE");
    // The tap button is disabled so a second tap cannot start the coroutines twice.
    GameObject.Find("tap").GetComponent<Button>().enabled = false;
    StartCoroutine(this.tap_screen_blink());
    StartCoroutine(this.fondu());
  }

	public void playsound()
	{
		if (timer < Time.time)
		{
			GetComponent<AudioSource>().PlayOneShot(tapsound);
			// Allows the tap sound at most once every three seconds.
			timer = Time.time + 3;
		}
	}

  IEnumerator tap_screen_blink()
  {

    // Nineteen toggles; the last index is odd, so the image ends shown.
    for (int i = 1; i < 20; i++)
    {
      yield return new WaitForSeconds(0.05f);
      if (i % 2 == 0)
      {
        tap_screen.enabled = false;
      } else
      {
        tap_screen.enabled = true;
      }
      yield return 0;
    }
  }

  IEnumerator fondu()
  {
      yield return new WaitForSeconds(1f);
      Image tap_ = GameObject.Find("Canvas/tap/Ecran_Titre/Fade").GetComponent<Image>();
      // Each frame adds 0.03 alpha and removes 0.06 volume, so the music empties about twice as
      // fast as the fade completes.
      while (tap_.color.a < 1)
      {
      cam.GetComponent<AudioSource>().volume -= 0.06f;
      tap_.color = tap_.color + new Color(0, 0, 0, 0.03f);
      yield return 0;
      }
      cam.GetComponent<AudioSource>().Stop();

      GameObject.Find("loading").GetComponent<Canvas>().enabled = true;
      if (PlayerPrefs.GetString("isLastLevel") == "ACTIVE")
      {
			   GameObject.Find("Camera_1").GetComponent<charg_my_lvl>().is_my_lvl();
      }
      else
      {
		GetComponent<charg_my_lvl>().progress = SceneManager.LoadSceneAsync("instance_lvl");
      }
  }
}
