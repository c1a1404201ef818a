using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Controls an orthographic map camera by touch: one finger drags the view, two fingers pinch-zoom
/// around their midpoint, and the zoom buttons run a coroutine that eases position and size toward
/// a target. On the first launch it starts zoomed out over map_center and sets "first_zoom" to
/// "FALSE". CalculateLevelBounds turns the camera size and map dimensions into clamp limits, which
/// LateUpdate applies. While zooming is true, the coroutine alone moves the camera: touch input,
/// bound updates and clamping all wait.
/// </summary>
public class touchcount : MonoBehaviour {
	public float world_translation = 2.0f;
	public AudioClip zoom_in;
	public AudioClip zoom_out;
	public float moveSensitivityX = 0.3f;
	public float moveSensitivityY = 0.3f;
	public float orthoZoomSpeed = 0.01f;
	public float mapHeight = 0.05f;
	public float mapWidth = 0.05f;
	public float minZoom = 1f;
	public float maxZoom = 27f;
	private float power = 2.0f;
	private bool zoom;
	private bool move;
	public bool updateZoomSensitivity;
	public bool invertMoveX;
	public bool invertMoveY;
	private bool zooming;
	private Vector2 []mag = new Vector2[]{ Vector2.zero , Vector2.zero};
	private Vector3 map_center = new Vector3(0f,-1.5f,0.0f);
	private Camera _camera;
	private float horizontalExtent;
	private float verticalExtent;
	private float minX;
	private float maxX;
	private float minY;
	private float maxY;
	private float timer_stop;
	private float screenDPI;
	private float timing;
	private int touch_nb;
	private GameObject player;
	private string my_zoom;
	private Vector2 screenSize;
	private Vector3 limitedCameraPosition;
	private float pixel_target;
	public bool is_waiting;
	public float inertiaDuration;
	// Use this for initialization
	void Start () {
		// This equals Screen.dpi, so dividing pixel drags by it gives inches; at 326 dpi a
		// 163-pixel drag becomes 0.5.
		pixel_target =  1f * Screen.width / (Screen.width / Screen.dpi);
		if (PlayerPrefs.HasKey ("first_zoom"))
			my_zoom = PlayerPrefs.GetString ("first_zoom");
		else
			my_zoom = "TRUE";
		// A "Sound" value of 0, or a missing key, leaves audio on; any other value mutes it.
		if (PlayerPrefs.GetInt ("Sound") == 0)
			GetComponent<AudioSource>().mute = false;
		else
			GetComponent<AudioSource>().mute = true;
		if (my_zoom == "FALSE")
			zoom = false;

		_camera = GetComponent<Camera>();
		player = GameObject.Find("img_poule");
		transform.position = new Vector3(player.transform.position.x, player.transform.position.y, 0);
		if (_camera.orthographicSize>maxZoom)
			_camera.orthographicSize =maxZoom;
        // This runs after the maxZoom clamp, so the first-launch size of 39 is not limited.
        if (my_zoom == "TRUE")
        {
            _camera.transform.position = map_center;
            GetComponent<Camera>().orthographicSize = 39.0f;
            my_zoom = "FALSE";
            zoom = false;
        }
        PlayerPrefs.SetString("first_zoom", "FALSE");
        screenDPI = Screen.dpi;
        // x holds the screen height and y the width.
        screenSize = new Vector2(Screen.height, Screen.width);
        moveSensitivityX = screenSize.x / screenDPI;
        moveSensitivityY = screenSize.y / screenDPI;
        CalculateLevelBounds();
    }

	/// <summary>
	/// Each call lowers power by 0.0018 while the size is under 16, with a floor of 0.01.
	/// </summary>
	void remove_zoom(){
		if (GetComponent<Camera> ().orthographicSize < 16.0f)
			power -= 0.0018f;
		
		if (power <= 0.01f)
			power = 0.01f;
	}
	/// <summary>
	/// Recomputes the bounds even when a zoom is already running, then leaves without restarting
	/// it.
	/// </summary>
	IEnumerator change_zoom(float zoom_value, Vector3 pos){
		CalculateLevelBounds(true);
		if (zooming == true)
			yield break;
		zooming = true;
		timer_stop = 0.0f;

		// Each frame closes 3·deltaTime of the remaining gap, about 5% at 60 fps. The loop ends
		// after 1.6 s, or once x/y and size are both within 0.2 of their targets.
		while (timer_stop<1.6f) {
            timer_stop += Time.deltaTime;
            transform.position = Vector3.Lerp (transform.position,new Vector3( pos.x,pos.y,transform.position.z), Time.deltaTime * 3.0f);
			_camera.orthographicSize = Mathf.Lerp (_camera.orthographicSize, zoom_value, Time.deltaTime * 3.0f);
			yield return 0;
			if (Vector2.Distance (transform.position, pos)<=0.2f && Mathf.Abs(zoom_value - _camera.orthographicSize)<=0.2f)
				break;
		}
		// mode true is needed because zooming is still true here.
		CalculateLevelBounds (true);

		if (PlayerPrefs.GetInt ("Sound") == 0)
			GetComponent<AudioSource>().mute = false;
		else
			GetComponent<AudioSource>().mute = true;
		
		// "Button_Zoom" must exist, but "Button_Dezoom" may be absent.
		GameObject.Find ("Button_Zoom").GetComponent<Button> ().enabled = true;

		if (GameObject.Find ("Button_Dezoom")) 
		{
			GameObject.Find ("Button_Dezoom").GetComponent<Button> ().enabled = true;
		}
		zooming = false;
		yield return 0;
	}
	IEnumerator sound(AudioClip son){
		GetComponent<AudioSource>().PlayOneShot (son);
		yield return new WaitForSeconds(0.5f);	
	}

	/// <summary>
	/// Zooms in to minZoom on the player; Full_dezoom zooms out to maxZoom over map_center.
	/// </summary>
	public void Full_zoom(){
		StartCoroutine (sound (zoom_in));
		StartCoroutine (change_zoom (minZoom,player.transform.position));
	}

	void DoubleTapZoom(Vector3 pos){
		StartCoroutine (sound (zoom_in));
		StartCoroutine (change_zoom (minZoom,pos));
	}

	public void Full_dezoom(){
		StartCoroutine (sound (zoom_out));
		StartCoroutine (change_zoom (maxZoom,map_center));
	}
	void Update () {
		if (zooming == true)
			return;
		if (updateZoomSensitivity)
		{
			// The sensitivity follows the zoom, so a size of 15 gives 2.
			moveSensitivityX = _camera.orthographicSize / 7.5f;
			moveSensitivityY = _camera.orthographicSize / 7.5f;
		}
		Touch[] myTouches = Input.touches;
		if (zoom) 
		{
			// Eases the size toward 6 at rate power, and all touch input is skipped until the size
			// reaches 6.5.
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 6.0f, Time.deltaTime*power);
			if (GetComponent<Camera>().orthographicSize <= 6.5f)
				zoom = false;
			remove_zoom();
			return;
		}

		if (touch_nb != 0) {
			timing += Time.deltaTime;
		}
			// Touch works only once the "First_Hand_Event" preference is 1.
			if (myTouches.Length > 0 && PlayerPrefs.GetInt("First_Hand_Event") == 1) {
				//Position camera selon le doigt
				if (myTouches.Length == 1) {
					timing += Time.deltaTime;
					if (myTouches [0].phase == TouchPhase.Began) {
						mag [0] = myTouches [0].position;
					} else if (myTouches [0].phase == TouchPhase.Moved) {
						mag [1] = myTouches [0].position;
						// The drag in inches is scaled by world_translation. At size 6 a scale of
						// 5 applies, and at 27 about 17.35; the sign is negated so the map follows
						// the finger.
						Vector2 my_drag = new Vector2 (1f * (mag [1].x - mag [0].x) / pixel_target, 1f * (mag [1].y - mag [0].y) / pixel_target);
						world_translation = (_camera.orthographicSize - 6.0f) / (34.0f) * 20.0f + 5.0f;
						my_drag = -new Vector2 (world_translation * my_drag.x, world_translation * my_drag.y);
						_camera.transform.position += new Vector3 (my_drag.x, my_drag.y, 0);
						// Resets the origin so each Moved frame applies only its own delta.
						mag [0] = myTouches [0].position;
					} else if (myTouches [0].phase == TouchPhase.Ended) {
						mag [1] = myTouches [0].position;
						// A release within 0.4 s counts as a tap; a slower release resets the tap
						// count.
						if (timing <= 0.4f) {
							touch_nb++;
							if (touch_nb == 2) {
								Vector2 touchDeltaPosition = myTouches [0].position;
								float horizontalMove = touchDeltaPosition.x * moveSensitivityX * Time.deltaTime;
								horizontalMove = invertMoveX ? horizontalMove : horizontalMove * -1;
								float verticalMove = touchDeltaPosition.y * moveSensitivityY * Time.deltaTime;
								verticalMove = invertMoveY ? verticalMove : verticalMove * -1;
							}
						} else 
							touch_nb = 0;
						timing = 0;
					}
				}

				//Zoom !
				if (myTouches.Length == 2) {
					Vector2 screen = new Vector2 (_camera.pixelWidth, _camera.pixelHeight);

					Touch fing_0 = myTouches [0];
					Touch fing_1 = myTouches [1];

					// The previous finger positions come from deltaPosition. Fingers moving closer
					// make difference positive and grow the size, so 100 px closer adds 1 at
					// orthoZoomSpeed 0.01.
					Vector2 mpp2 = fing_0.position - fing_0.deltaPosition;
					Vector2 mpp = fing_1.position - fing_1.deltaPosition;

					float magnitude_prev = (mpp2 - mpp).magnitude;
					float magnitude = (fing_0.position - fing_1.position).magnitude;
					float difference = magnitude_prev - magnitude;

					// (sum − screen)·size/height is the world offset of the pinch midpoint from
					// the centre. Adding the old offset before resizing and subtracting the new
					// one after keeps the world point under the fingers.
					_camera.transform.position += _camera.transform.TransformDirection ((mpp + mpp2 - screen) * _camera.orthographicSize / screen.y);
					_camera.orthographicSize += difference * orthoZoomSpeed;
					// The clamp then takes 0.001 off, and the floor of 4 overrides a lower
					// minZoom. With the defaults the size ends between 4 and 26.999.
					_camera.orthographicSize = Mathf.Clamp (_camera.orthographicSize, minZoom , maxZoom)-0.001f;			

					if (_camera.orthographicSize <= 4.0f)
						_camera.orthographicSize = 4f;
					_camera.transform.position -= _camera.transform.TransformDirection ((fing_0.position + fing_1.position - screen) * _camera.orthographicSize / screen.y);
				
					move = true;
					CalculateLevelBounds ();
			}
		}
	}

	/// <summary>
	/// mode true bypasses the guard that skips recomputation during a zoom.
	/// </summary>
	void CalculateLevelBounds(bool mode = false)
	{
		//stop double calcul
		if (zooming == true && mode == false)
			return;

		verticalExtent = _camera.orthographicSize;
		horizontalExtent = _camera.orthographicSize * Screen.width / Screen.height;
		// Size 10 on 1920×1080 gives horizontalExtent 17.78; with mapWidth 60, x is held between
		// −12.22 and 12.22.
		minX = horizontalExtent - mapWidth / 2;
		maxX = mapWidth / 2 - horizontalExtent;
		minY = verticalExtent - mapHeight / 2;
		maxY = mapHeight / 2 - verticalExtent;
	}

	void LateUpdate()
	{

		// Only a pinch sets move, so clamping starts after the first pinch and then runs every
		// frame.
		if (zooming == true || move == false)
			return;
		this.limitedCameraPosition = transform.position;

		// Set camera limits
		limitedCameraPosition.x = Mathf.Clamp(transform.position.x, minX, maxX);
		limitedCameraPosition.y = Mathf.Clamp(transform.position.y, minY, maxY);
		transform.position = limitedCameraPosition;
	}
}
