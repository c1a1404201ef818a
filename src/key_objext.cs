/*
 * Collects a key when the chicken or a "subMarin" object enters the trigger. It destroys the key,
 * plays a sound, sets keys and shows key_img.
 */
using UnityEngine;

public class key_objext : MonoBehaviour
{

     private void OnTriggerEnter2D(Collider2D jet){
        if(jet.gameObject.name == "poule(Clone)" ){

            Destroy(this.gameObject);
            GameObject.Find("music").GetComponent<music>().key_collect();
            jet.gameObject.GetComponent<item_map>().keys=true;
            GameObject.Find("key_img").GetComponent<cley_ok>().active(true);
        }else if(jet.name == "subMarin" ){
            Destroy(this.gameObject);
            GameObject.Find("music").GetComponent<music>().key_collect();
            // For subMarin, the item_map is taken from its parent object.
            jet.transform.parent.gameObject.GetComponent<item_map>().keys=true;
            GameObject.Find("key_img").GetComponent<cley_ok>().active(true);
        }

    }
}
