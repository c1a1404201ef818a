/*
 * Handles a drowning death: deadWater is set before deathAnim so that its water branch is taken,
 * and then the main camera's button is shown.
 */
using UnityEngine;

public class playerDeath : MonoBehaviour
{
    public void MortNoyee()
    {
        print("mort noyee2");
        GetComponent<update_info>().deadWater = true;
        GetComponent<death>().deathAnim();
        GameObject.Find("Main Camera").GetComponent<button>().active_button();
    }
}
