using UnityEngine;

public class rotate_pick : MonoBehaviour
{   
    //angle
    private float i;

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale==0){
            return;
        }
        // Wraps the angle back to 0 after passing 360 so it stays small.
        if(i>360f){
            i=0f;
        }
        // Spins 2.5 degrees per frame at 60 fps; the x scale sets both direction and speed.
        i +=2.5f*transform.localScale.x*Time.deltaTime*60;
     transform.rotation=Quaternion.Euler(0,0,i);
    }
}
