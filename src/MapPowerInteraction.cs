/*
 * Each frame, casts a 2D ray at the mouse point in world space. On the first frame of a single
 * touch, it opens the panel if the camera's orthographic size is at most 25, the panel is inactive
 * and the hit collider's name contains "power".
 */
using UnityEngine;

public class MapPowerInteraction : MonoBehaviour
{
    public GameObject panel;
    Camera _camera;

    void Start()
    {
        // The camera is looked up by object name once, so Update relies on it existing at Start.
        _camera = GameObject.Find("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 touchPosWorld = _camera.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hitInformation = Physics2D.Raycast(touchPosWorld, Vector2.zero);
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                 if (_camera.GetComponent<Camera>().orthographicSize <= 25 && !panel.activeInHierarchy && hitInformation.collider != null && hitInformation.collider.transform.name.Contains("power"))
                {
					panel.SetActive (true);
                }
            }
        }
    }
}
