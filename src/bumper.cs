/*
 * Turns the chicken so it faces the same way as this bumper whenever it touches it, then restarts
 * the bumper animation. The bumper's facing comes from the sign of its x scale. Only the trigger
 * path plays the spring sound, and at most once per half second.
 */
using UnityEngine;

public class bumper : MonoBehaviour
{
    /// <summary>
    /// This is the earliest time the spring sound may play again. Start sets it to the load time,
    /// so the first trigger after that can sound.
    /// </summary>
    float timer;
    //for animator and sound
    private GameObject music;
    public bool droit;

    private void Awake()
    {
        // The facing is read once here, so flipping the bumper's scale later does not change
        // droit.
        if(transform.localScale.x > 0f){
            droit=true;
        }else{
            droit=false;
        }
        music=GameObject.Find("music");
    }

    // Start is called before the first frame update
    void Start()
    {
        timer=Time.time;
    }

    /// <summary>
    /// The x scale and vitesse are negated together so the sprite and its motion stay in step. A
    /// child's x scale is set to the new sign, for example 1 becomes -1.
    /// </summary>
    private void reverse_velo_scale(GameObject element){
        Vector3 theScale = new Vector3(element.transform.localScale.x *-1f,
         element.transform.localScale.y,element.transform.localScale.z);
        element.GetComponent<update_info>().vitesse *=-1f;
        GameObject effect=GameObject.Find("effectForWheel");
        effect.transform.eulerAngles=new Vector3(effect.transform.eulerAngles.x,effect.transform.eulerAngles.y*-1f,effect.transform.eulerAngles.z);
        element.transform.localScale=theScale;
        element.transform.GetChild(0).GetChild(1).GetChild(0).transform.localScale=new Vector3((theScale.x < 0 ? -1 : 1),1,1);
    }

    //pour les murs
    private void OnCollisionEnter2D(Collision2D col){
        if(col.gameObject.name=="poule(Clone)"){
            // Only a chicken facing against the bumper is flipped, so repeated contacts never turn
            // it back.
            if(droit && col.transform.localScale.x <0f){
                reverse_velo_scale(col.gameObject);
            }
            if(!droit && col.transform.localScale.x > 0f){
                reverse_velo_scale(col.gameObject);
            }
            GetComponent<Animator>().Play("BumperAnimation",0,0f);
        }
    }

    //pour les plateformes
    private void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.name=="poule(Clone)"){
            if(droit && col.transform.localScale.x <0f){
                reverse_velo_scale(col.gameObject);
            }
            if(!droit && col.transform.localScale.x > 0f){
                reverse_velo_scale(col.gameObject);
            }
            if(timer < Time.time){
                music.GetComponent<music>().jump_ressort();
                timer=(Time.time+0.5f);   
            }
            GetComponent<Animator>().Play("BumperAnimation",0,0f);
        }
  	}
}
