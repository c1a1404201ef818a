/*
 * When the chicken enters the trigger, this halts its Rigidbody2D and sets ending_anime.
 */
using UnityEngine;

public class porte : MonoBehaviour
{
    private GameObject poule;
    private void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.name == "poule(Clone)"){
            poule=col.gameObject;
            poule.GetComponent<update_info>().ending_anime=true;
            poule.GetComponent<Rigidbody2D>().velocity=new Vector2(0,0);
        }
    }
}
