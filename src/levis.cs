/*
 * Rotates the lever to plus or minus 90 degrees on demand and restores the rotation captured in
 * Awake.
 */
using UnityEngine;


public class levis : MonoBehaviour
{
   private Quaternion rotate;
    void Awake()
    {
        rotate=transform.rotation;
    }

    public void remise_lever(){
        if(transform.localScale.x<0f){
            // A negative x scale turns the lever to +90 degrees; otherwise it turns to -90.
            transform.rotation=Quaternion.Euler(0f,0f,90f);
        }else{
             transform.rotation=Quaternion.Euler(0f,0f,-90f);
        }
    }

    public void remise_a_plat(){
        transform.rotation=new Quaternion(rotate.x,rotate.y,rotate.z,rotate.w);
    }
}
