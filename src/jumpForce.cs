using UnityEngine;
/*Script qui permet de récupérer les forces de sauts de base.*/
public class jumpForce : MonoBehaviour
{
	#region VARIABLES
	/// <summary>
	/// Same value as the jump force below; the two are kept apart so each can be tuned on its own.
	/// </summary>
	const float WaterBoueeScaphandre = 50;

	const float WaterJumpScaphandre = 50;

	#endregion

	public float GetWaterJumpScaphandre()
    {
        return WaterJumpScaphandre;
    }

	public float GetWaterBoueeScphandreForce()
	{ 
		return WaterBoueeScaphandre;
	}
}
