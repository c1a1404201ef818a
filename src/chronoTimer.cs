using UnityEngine;

public class chronoTimer : MonoBehaviour {

    public float minutes = 0;
    public float seconds = 59;

    public bool activate = false;
    public bool done = false;

    private float waiting = 0;

    public void ResetWaiting()
    {
        waiting = 0.0f;
    }

    public float GetNewTime()
    {
        // The accumulated waiting time is returned to the caller and cleared by ResetWaiting.
        waiting += Time.deltaTime % 360;
        return waiting;
    }

    /// <summary>
    /// Runs only while activate is set. done becomes true once seconds goes below zero with no
    /// minute left.
    /// </summary>
    void Timer()
    {
        if (seconds < 0 && minutes == 0)
        {
            done = true;
        }
        // The countdown uses seconds and minutes together, with seconds counting down by frame
        // time.
        if (seconds <= 0)
        {
            seconds = 59;
            if (minutes >= 1)
            {
                minutes--;
            }
            else
            {
                seconds = 0;
                minutes = 0;
            }
        }
        else
        {
            seconds -= Time.deltaTime;
        }
    }


	// Update is called once per frame
	public void Update () {
        if(activate)
            Timer();
	}
}
