using UnityEngine;

public class GestionSpeed : MonoBehaviour {

    public void AbsSpeed(float speed) {

        // Keeps the current sign of vitesse; zero stays zero.
        if (GetComponent<update_info>().vitesse > 0) {
            GetComponent<update_info>().vitesse = speed;
        } else if (GetComponent<update_info>().vitesse < 0) {
            GetComponent<update_info>().vitesse = -speed;
        }
    }

    public float Abs(float vitesse)
    {
        if (vitesse < 0) { return -vitesse; }
        return vitesse;
    }

	// Translate pour avancer la poule dans les deux sens 

    public void Advance(float vitesse) 
	{
		if (vitesse > 0) 
		{
			// Both branches move along negative local y by the magnitude of vitesse, so its sign
			// never reverses direction. The *60 keeps the step per frame at 60 fps: vitesse 0.5
			// moves 0.5 units each frame.
			transform.Translate (0, -vitesse * Time.deltaTime * 60, 0);
		} 
		else 
		{
			transform.Translate (0, vitesse * Time.deltaTime * 60, 0);
		}
	}

	// Velocity pour avancer la poule sur la surface de l'eau

	public void Speed(float PowerSpeed)
	{
		// Direction follows facing: positive localScale.x gives positive vitesse.
		if (transform.localScale.x > 0) {
			GetComponent<update_info>().vitesse = PowerSpeed;
		} else {
			GetComponent<update_info>().vitesse = -PowerSpeed;
		}
	}

	//Reglage vélocité de la poule plongée dans l'eau (retrait de la vitesse de base)

	public void reglage_velocity(){
		if (rigid.velocity.x > 0) {	
			// Removes 0.2 per frame at 60 fps, about 12 units per second each second.
			rigid.velocity = new Vector2(rigid.velocity.x - 0.2f*Time.deltaTime*60, rigid.velocity.y);
		}
		else if (rigid.velocity.x < 0)
        {
			rigid.velocity = new Vector2(rigid.velocity.x + 0.2f*Time.deltaTime*60, rigid.velocity.y);
		}
	}

	//Reglage vélocité de la poule une fois sur la surface de l'eau

	public void SurfaceSpeed(float Velox){

		if (GetComponent<input_poule>().waterWheel.enabled == true) 
		{
			if (transform.localScale.x < 0)
			{
				// Within 0.1 of zero the speed snaps to rest; vertical velocity is always cleared.
				if (rigid.velocity.x < -0.1f) {
					rigid.velocity = new Vector2 (rigid.velocity.x + Velox * Time.deltaTime * 60, 0);
				} else {
					rigid.velocity = new Vector2 (0, 0);
				}
				if (GetComponent<moveOnWater> ().getSpeedUpLeft () == 0) {
					GetComponent<moveOnWater> ().setSpeedUpLeft (1);
				}
			}
			else
            {
				if (rigid.velocity.x > 0.1f) {
					rigid.velocity = new Vector2 (rigid.velocity.x - Velox * Time.deltaTime * 60, 0);
				} else {
					rigid.velocity = new Vector2 (0, 0);
				}
				if (GetComponent<moveOnWater> ().getSpeedUpRight () == 0) {
					GetComponent<moveOnWater> ().setSpeedUpRight (1);
				}
			}
		}
	}

	private Rigidbody2D rigid;

	void Start()
	{
		rigid = GetComponent<Rigidbody2D> ();
	}
}
