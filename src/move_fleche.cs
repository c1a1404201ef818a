/*
 * Fires arrows from a pool of three mouve_fleche slots, one every 3.5 seconds of unpaused play.
 * Time only accumulates while the player exists and is not stopped. is_lance makes sure only one
 * launch happens at the 3-second mark before the reset at 3.5. launch_arrow uses the first idle
 * slot; if all three are moving, it resets the first one and sends it again.
 */
using UnityEngine;

public class move_fleche : MonoBehaviour
{
    float time;
    private GameObject player;
    public GameObject instance;
    /// <summary>
    /// launch_arrow reads every slot, so all three entries must be assigned.
    /// </summary>
    public mouve_fleche[] arrows=new mouve_fleche[3]{null,null,null};
    private bool is_lance=false;
    private Vector2 pos;
    private update_info update;

    private void launch_arrow(){
        foreach(mouve_fleche element in arrows){
            if(!element.is_moving){
                element.is_moving=true;
                return;
            }
        }
        //si aucun n'est libre on reprend le premier et on l'envoie
        arrows[0].Destroy_arrow();
        arrows[0].is_moving=true;
        return;
    }

    public void add_players(){
        player = GameObject.Find("poule(Clone)");
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("poule(Clone)");
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale.CompareTo(0f) == 0){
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
        }else{
            add_players();
        }
        time +=Time.deltaTime%60;
        if(time > 3f && !is_lance){
            launch_arrow();
            is_lance=true;
        }
        if(time > 3.5f){
            time=0;
            is_lance=false;
        }
    }
}
