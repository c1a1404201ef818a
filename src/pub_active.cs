/*
 * Runs a checkpoint countdown whose end time is saved in PlayerPrefs under the level name plus
 * "timer". Minuteur_active needs the chicken in the scene. It activates this checkpoint, saves now
 * plus min and sec, and deactivates any checkpoint whose countdown is already active. Update shows
 * the remaining mm:ss and deactivates the checkpoint at zero. While timeScale is 0, it pushes the
 * saved end time forward by the time paused.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class pub_active : timer
{
    private bool active;
    public GameObject checkpoint;
    private GameObject poule;

    public bool getactive(){
        return active;
    }

    public void set_active(bool value){
        active=value;
    }
    
    //playerPrefs save save timer
    public void Minuteur_active(int sec,int min){
        poule=GameObject.Find("poule(Clone)");
        if(poule){
             //avertie le checkpoint
            checkpoint.GetComponent<check_info>().active_with_pub();
            //avertie le joueur
            poule.GetComponent<stop_player>().saveThrought(checkpoint);
            GameObject[] checks=GameObject.FindGameObjectsWithTag("check");
            // The time is written with DateTime.ToString and read back with Convert.ToDateTime,
            // both in the current culture.
            PlayerPrefs.SetString(PlayerPrefs.GetString("nameOfLevel")+"timer",DateTime.Now.AddMinutes(min).AddSeconds(sec).ToString());
            starttime=Convert.ToDateTime(PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel")+"timer"));
            foreach(GameObject check in checks){
                if(check && (check.GetComponent<check_info>().send_bool() == true)){
                        check.GetComponent<check_info>().desactive_with_pub();
                }
            }
            active=true;
        }
    }


    public Text text;
    private DateTime endtime,starttime;
    // Update is called once per frame
    void Update()
    {
        if(active && (Time.timeScale != 0f)){
            starttime=Convert.ToDateTime(PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel")+"timer"));
            endtime=System.DateTime.Now;
            TimeSpan timetaken = starttime - endtime; 
            // Each field is padded to two digits; for example, 5 minutes 7 seconds shows as 05:07.
            text.text =(timetaken.Minutes/10 == 0 ? "0" :"")+timetaken.Minutes+":"+(timetaken.Seconds/10 == 0 ? "0" :"")+timetaken.Seconds;
            if(timetaken.Minutes <=0 && timetaken.Seconds <=0){
                checkpoint.GetComponent<check_info>().desactive_with_pub();
            }
        }else  if(active){
             TimeSpan timetaken = System.DateTime.Now - endtime; 
             PlayerPrefs.SetString(PlayerPrefs.GetString("nameOfLevel")+"timer",starttime.AddSeconds(timetaken.TotalSeconds).ToString());
        }
    }
}
