/*
 * Moves one pooled arrow along its local x axis once move_fleche sets is_moving. Update does
 * nothing while the game is frozen or the player is stopped. It shows the arrow, waits one second,
 * then translates it every frame, and resets it after eleven seconds or on touching a "mur".
 * Destroy_arrow puts the arrow back at its starting local position, hidden and with its trigger
 * off, ready to be launched again.
 */
using UnityEngine;

public class mouve_fleche : MonoBehaviour
{
    float time;
    private GameObject player;
    /// <summary>
    /// This is the step per frame at 60 fps. Update multiplies it by Time.deltaTime*60, so the
    /// speed does not depend on frame rate.
    /// </summary>
    const float add_velox=.1f;
    private bool play_sound;
    private music s_music;
    private update_info update;
    private Vector3 init_pos;
    public bool is_moving;

    private BoxCollider2D trigger;
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "mur" && is_moving){
            Destroy_arrow();
        }
    }

    public void Destroy_arrow(){
        is_moving=false;
        transform.localPosition=init_pos;
        // The collider is fetched here in case Start has not set it yet.
        if(!trigger){
          trigger=GetComponent<BoxCollider2D>();
        }
        trigger.enabled=false;
        // Hides the arrow with an x scale of 0.01 that keeps the facing sign; Update treats
        // exactly 0.01 either way as the cue to show it again, facing the same way.
        transform.localScale=new Vector3(.01f*Mathf.Sign(transform.localScale.x),0,0);
        play_sound=false;
        time=0;
    }

    private void Start() {
        trigger=GetComponent<BoxCollider2D>();
        init_pos=transform.localPosition;
        player=GameObject.Find("poule(Clone)");
        s_music=GameObject.Find("music").GetComponent<music>();
        play_sound=false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale.CompareTo(0f)==0 || !is_moving){
            return;
        }
        if(player){
            if(!update || update.gameObject != player){
                update=player.GetComponent<update_info>();
            }
        }
        if(player){
            if(update.stop  || update.paused || update.began || update.death){
            return;
            }
        }
        if(is_moving){
            if(Mathf.Abs(transform.localScale.x).CompareTo(0.01f)==0){
                transform.localScale=new Vector3(Mathf.Sign(transform.localScale.x),1,1);
                trigger.enabled=true;
            }
        }
        // time counts seconds since launch. The shot sound plays once, and only within 5 units of
        // the music object.
        time +=Time.deltaTime%60;
        if(time > 1f ){
            if(!play_sound && (Vector2.Distance(transform.position,s_music.transform.position)< 5)){
                s_music.arbalete_shot();
            }
            play_sound=true;
            transform.Translate(add_velox * Time.deltaTime*60,0,0);
        }
        if(time > 11f){
            Destroy_arrow();
        }
    }
}
