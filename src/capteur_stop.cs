/*
 * Stops the player against walls and drives the wheel gas effect. Each physics step it looks up
 * the effect if it is missing and tests a small circle at capteur against the mur layers. On
 * contact it zeroes update_info.vitesse; otherwise it restores the speed through check_position
 * and stops the effect. burnOut then plays or stops the effect. Update counts how long the player
 * stays against a wall and replays an animation every 4 s.
 */
using UnityEngine;

public class capteur_stop : MonoBehaviour
{
    #region VARIABLES
    public Transform capteur;
    public Transform capteur_sub;
    public Transform capteur_sub2;
    public bool mur_stop;
    public LayerMask mur;
    public GameObject gaz;
    private bool isAgainstWall;
    private bool use;
    private float time;

    update_info Iupdate;
    private float rayon = 0.03f;
    #endregion

    #region METHODS
    void Awake()
    {
    }
    void Start()
    {
        Iupdate = GetComponent<update_info>();
    }

    /// <summary>
    /// Acts only when vitesse is zero, so a running speed is never overwritten. The sign follows
    /// the facing given by localScale.x, and a scale of exactly zero leaves the speed at zero. For
    /// example, facing left under water without a diving suit gives -0.03.
    /// </summary>
    public void check_position()
    {
        if (GetComponent<update_info>().vitesse != (int)TOUT.ZERO)
        {
            return;
        }
        if (transform.localScale.x > (int)TOUT.ZERO)
        {
            GetComponent<update_info>().vitesse = GetComponent<water_info>().sous_leau && !GetComponent<water_input>().isDivingSuits ? 0.03f : 0.05f;
        }
        else if (transform.localScale.x < (int)TOUT.ZERO)
        {
            GetComponent<update_info>().vitesse = GetComponent<water_info>().sous_leau && !GetComponent<water_input>().isDivingSuits ? -0.03f : -0.05f;
        }
    }

    public void burnOut()
    {
        // use limits the effect to one Play per wall contact on dry ground. FixedUpdate clears it
        // as soon as the wall sensor is free.
        if (isAgainstWall && !use && !GetComponent<water_info>().sous_leau)
        {
			if (gaz)
			{
				gaz.GetComponent<ParticleSystem>().Play();
			}
			else
			{
				gaz = GameObject.Find("poule(Clone)/corp/roues/effectForWheel");
			}
			use = true;
        }
        // Touching a wall while off the ground stops the effect and lets it play again on the next
        // grounded contact.
        if (mur_stop && !GetComponent<update_info>().surlesol)
        {
			if (gaz)
			{
				gaz.GetComponent<ParticleSystem>().Stop();
			}
			else
			{
				gaz = GameObject.Find("poule(Clone)/corp/roues/effectForWheel");
			}
			use = false;
        }
    }
    void FixedUpdate()
    {
        if (gameObject == null)
        {
            return;
        }
        if (gaz == null)
        {
			gaz = GameObject.Find("poule(Clone)/corp/roues/effectForWheel");
		}

		mur_stop = Physics2D.OverlapCircle(capteur.position, rayon, mur);

		if (mur_stop && Iupdate.surlesol)
        {
            isAgainstWall = true;                         
        }
        
        if (mur_stop)
        {
			Iupdate.vitesse = (int)TOUT.ZERO;
        }
        else if(!mur_stop)
        {
			isAgainstWall = false;
            use = false;
			check_position();
			if (gaz)
			{
				gaz.GetComponent<ParticleSystem>().Stop();
			}
			else
			{
				gaz = GameObject.Find("poule(Clone)/corp/roues/effectForWheel");
			}
		}

        burnOut();
    }
    void Update()
    {
        if (isAgainstWall)
        {
            time += Time.deltaTime;
        }
        else
        {
            time = 0.0f;
        }
        // After 4 s pressed against a wall, main_gauche is replayed and the count restarts.
        if (time >= 4f)
        {
            GetComponent<Animation>().Stop();
            GetComponent<Animation>().Play("main_gauche");
            time = 0.0f;
        }
    }
    #endregion
}
