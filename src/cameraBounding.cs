/*
 * Makes the orthographic camera follow the player inside bounds read from a `camera` component,
 * and copies every position to "backCamera". The Start coroutine waits until the object "porte
 * starter(Clone)" exists, snaps the camera there and sets finish. initCameraBounding loads the
 * bounds and turns on IsFollowing; until it runs, _min and _max stay at zero. LateUpdate stops
 * while the player is dead, snaps straight to the player once f_etat.ended is set, holds while
 * paused or during cam_move, and otherwise smooths Y with a vertical dead zone before clamping
 * both axes.
 */
using System.Collections;
using UnityEngine;
#region Desc
/// <summary>
/// @Script cameraBounding
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Permet de suivre le personage sur la map avec les limit via le composant cameraLimit
/// 
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
public class cameraBounding : MonoBehaviour {
    #region Declare
    private GameObject player;
    /// <summary>
    /// marging.y is the vertical dead zone before the camera moves; smoothing.y is the Lerp rate.
    /// </summary>
    public Vector2 marging, smoothing;
    private Vector3 _min, _max;
    public bool IsFollowing { get; set; }
    private GameObject backCam;
    private update_info update;
    public bool finish;

    /// <summary>
    /// Lags behind the player's vertical velocity, clamped to ±0.6, and is added to the height only
    /// while the jetpack is on.
    /// </summary>
    private float offset;
    #endregion

    #region Methode

    void Awake()
    {
        player = GameObject.Find("poule(Clone)");
        backCam = GameObject.Find("backCamera");

        if (GameObject.Find("porte starter(Clone)"))
        {
          backCam.transform.position = GameObject.Find("porte starter(Clone)").transform.position;
        }
    }

    IEnumerator Start()
    {
        // Yields one frame at a time until the start door has been spawned.
        while (!GameObject.Find("porte starter(Clone)"))
        {
            yield return 0;
        }

        transform.position = GameObject.Find("porte starter(Clone)").transform.position;
        backCam.transform.position = transform.position;
        finish = true;
    }
    /// <summary>
    /// Init position
    /// </summary>
    public void initCameraBounding()
    {
        // Bounds come from the min/max fields on the `camera` component, not from Unity's Camera.
        _min = new Vector3(GetComponent<camera>().min_x, GetComponent<camera>().min_y, 0.0f);
        _max = new Vector3(GetComponent<camera>().max_x, GetComponent<camera>().max_y, 0.0f);
        player = GameObject.Find("poule(Clone)");
        IsFollowing = true;     
    }

    /// <summary>
    /// Update position with smooth damp
    /// </summary>
    public void LateUpdate()
    {
        if (player == null)
        {
            player = GameObject.Find("poule(Clone)");
        }
        if (!player) { return; }

        // Fetches update_info again when none is cached yet or the player object has been
        // replaced.
        if (!update  || update.gameObject != player )
        {
            update = player.GetComponent<update_info>();
        }
        if (update.death) { return; }

        if (player.GetComponent<f_etat>().ended)
        {
            transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
            backCam.transform.position = transform.position;
            return; 
        }
        if (update.paused || update.cam_move) { backCam.transform.position = transform.position; return; }

        float restrictX = player.transform.position.x;
        // Eases offset toward velocity.y by deltaTime/5. At 60 fps that is t ≈ 0.0033, so a
        // velocity of 10 moves offset by about 0.033 per frame before the ±0.6 clamp.
        offset = Mathf.Lerp(offset, player.GetComponent<Rigidbody2D>().velocity.y, Time.deltaTime / 5f);
        offset = offset > 0.6f ? 0.6f : offset < -0.6f ? -0.6f : offset;

        // Takes away the offset added last frame, so restrictY starts from the base height.
        float restrictY = transform.position.y - (update.jetpack ? offset : 0);

        if (IsFollowing)
        {
            // The camera only moves vertically once the player leaves the marging.y dead zone.
            if (Mathf.Abs(restrictY - player.transform.position.y) > marging.y)
            {
                // The rate creeps toward 100, which is used only when jetpacking or underwater;
                // other movement resets it to 6.
                smoothing.y = Mathf.Lerp(smoothing.y, 100f, Time.deltaTime * 0.4f); //move fast when follow a fast jetpack
                if (update.jetpack || player.GetComponent<water_info>().sous_leau)
                {
                    restrictY = Mathf.Lerp(restrictY, player.transform.position.y, smoothing.y * Time.deltaTime);
                }
                else
                {
                    offset = 0;
                    smoothing.y = 6; // reinit value lock =/= to 0
                    restrictY = Mathf.Lerp(restrictY, player.transform.position.y, smoothing.y * Time.deltaTime);
                }
            }
        }

        // Half the view width is orthographicSize × aspect, e.g. size 5 at 1920×1080 gives about
        // 8.89 units.
        var cameraHalfWidth = GetComponent<Camera>().orthographicSize * ((float)Screen.width / Screen.height);
        // Clamps the centre so the view edges stay inside _min/_max.
        restrictX = Mathf.Clamp(restrictX, _min.x + cameraHalfWidth, _max.x - cameraHalfWidth);
        restrictY = Mathf.Clamp(restrictY, _min.y + GetComponent<Camera>().orthographicSize, _max.y - GetComponent<Camera>().orthographicSize);
        
        // The offset is added back for jetpack framing; z is fixed at -115.
        transform.position = new Vector3(restrictX, restrictY + (update.jetpack ? offset : 0), -115f);
        backCam.transform.position = transform.position;
    }
    #endregion
}
