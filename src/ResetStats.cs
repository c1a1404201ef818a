/*
 * Puts the player back into surface swimming: both swim speeds come from the absolute speed,
 * speed-ups and wheel are zeroed, gravity is lowered and the float turned off. The descent flags
 * are reset only when water_info.noreset is false.
 */
using UnityEngine;

public class ResetStats : MonoBehaviour
{
    public void MoveWater(float speed)
    {
        // With speed -5, Velox2 becomes 0.1 and scaphandre's Velox 0.04.
        GetComponent<normal>().Velox2 = Mathf.Abs(speed) / 50.0f;
        GetComponent<scaphandre>().Velox = Mathf.Abs(speed) / 125.0f;
        GetComponent<scaphandre>().SpeedZero();
        GetComponent<moveOnWater>().setSpeedUpLeft(0);
        GetComponent<moveOnWater>().setSpeedUpRight(0);

        GetComponent<Rigidbody2D>().gravityScale = 0.5f;
        GetComponent<update_info>().bouee = false;
        GetComponent<input_poule>().bouee.enabled = false;
        GetComponent<water_input>().speedWheel = 0.0f;
        GetComponent<input_poule>().waterWheel.enabled = false;     
        if(!GetComponent<water_info>().noreset)
        {
            GetComponent<water_input>().descend = false;
            GetComponent<water_input>().water_ang = true;
        }
    }
}
