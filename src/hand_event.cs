/*
 * Shows a one-time tutorial hand. After its first destruction, a saved PlayerPrefs flag makes
 * every later Start destroy it at once. First_event_done disables Zoom's button and, once the
 * camera's orthographic size is at most 6.3, moves the hand to level_position.
 */
using UnityEngine;
using System.Collections;

public class Hand_Event : MonoBehaviour {

    public GameObject Zoom;
    public Camera cam;
    public int hand;

    Vector3 level_position = new Vector3(590.5f, 34.5f, 1);

    void OnDestroy()
    {
        // OnDestroy also runs when the scene unloads, so the flag is saved whenever the hand goes
        // away.
        PlayerPrefs.SetInt("First_Hand_Event", 1);
    }

    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Camera>();
        if (PlayerPrefs.GetInt("First_Hand_Event") == 1)
            Destroy(gameObject);
        else if(hand == 0)
            Zoom.SetActive(false);
        else
            transform.parent.Find("img").Find("off").gameObject.SetActive(false);
    }

    public void First_event_done()
    {
        StartCoroutine(WaitZoom());

        if(Zoom && Zoom.GetComponent<button>())
            Zoom.GetComponent<button>().enabled = false;
    }

    IEnumerator WaitZoom()
    {
        while (cam.orthographicSize > 6.3f)
            yield return 0;

        transform.localPosition = level_position;
    }
}
