using UnityEngine;

/// <summary>
/// Map button whose object name is its level number; levels above the saved "map_lvl" are greyed
/// out and cannot be started.
/// </summary>
public class detection_object : MonoBehaviour
{
    public GameObject camera_var;
    private Camera _camera;
    private int my_lvl=1;

    // Start is called before the first frame update
    void Start()
    {
        _camera=camera_var.GetComponent<Camera>();
         // Defaults progress to level 1 the first time.
         if(!PlayerPrefs.HasKey("map_lvl")){
                PlayerPrefs.SetInt("map_lvl",1);
            }
        my_lvl=PlayerPrefs.GetInt("map_lvl");

        // The object name must parse as an integer or int.Parse throws.
        if(my_lvl<int.Parse(this.gameObject.name)){
            this.gameObject.GetComponent<SpriteRenderer>().material.color=Color.gray;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 tap =_camera.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D rab = Physics2D.Raycast(tap,Vector2.zero);
        // Reacts only to a single-finger touch on its first frame.
        if(Input.touchCount==1){
            if(Input.GetTouch(0).phase == TouchPhase.Began){
                if(rab.collider != null){
                    // Starts the level only if reached, saving "level N" for the
                    // level scene to read.
                    if(PlayerPrefs.GetInt("map_lvl") >= int.Parse(rab.collider.name)){
                        PlayerPrefs.SetString("nameOfLevel","level "+rab.collider.name);
                        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Untitled");
                    }
                }
            }
        }

    }
}
