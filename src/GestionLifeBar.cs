/*
 * Drains a UI life bar a little on each BarWaterGestion call, three times slower when the player
 * has the scaphandre power, and turns it red below half; ResetBar refills the bar, restores its
 * colour and hides it along with the head icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestionLifeBar : MonoBehaviour
{
	#region VARIABLES
	public Color memo;

	private float life_decres = 0.0012f;
	private float life_scaf = 0.0004f;
	#endregion

	void Start ()
    {
        memo = new Color(0.2f, 0.744f, 0.886f, (int)TOUT.UN);
    }
	/// <summary>
	/// From a full bar at 0.0012 per call, half is reached after about 417 calls. At exactly 0.5
	/// both tests pass, and the second one leaves the memo colour.
	/// </summary>
	public void BarWaterGestion()
    {
		if (!GetComponent<pouvoir>().scaphandre)
		{
			GetComponent<choice_update>().life_bar.fillAmount -= life_decres;
		}
		else
		{
			GetComponent<choice_update>().life_bar.fillAmount -= life_scaf;
		}
		if (GetComponent<choice_update>().life_bar.fillAmount <= 0.5f)
        {
			GetComponent<choice_update>().life_bar.color = Color.red;
		}
		if (GetComponent<choice_update>().life_bar.fillAmount >= 0.5f)
        {
            GetComponent<choice_update>().life_bar.color = memo;
        }
	}

	public void ResetBar()
    {
		GetComponent<choice_update>().life_bar.fillAmount = (int)TOUT.UN;
		GetComponent<choice_update>().life_bar.color = memo;
		GetComponent<choice_update>().life_bar.enabled = false;
		GetComponent<update_info>().head.enabled = false;
	}
}
