/*
 * Fires the bubble particles of the parent jellyFish in one short burst for each rise. Update
 * counts frames while the jellyfish rises. playParticule then turns emission on once per rise,
 * turns it off when the count reaches 50, and rearms during the descent.
 */
using UnityEngine;

public class bubbleParticle : MonoBehaviour {

    private ParticleSystem myParticle;
    private int wait;
    /// <summary>
    /// Starts true, so emission is only turned on again after the jellyfish has gone down at least
    /// once.
    /// </summary>
    private bool isActivate = true;
	// Use this for initialization
    void Start()
    {
        myParticle = this.GetComponent<ParticleSystem>();
    }


    // Update is called once per frame
    void Update()
    {
        if (this.GetComponentInParent<jellyFish>().up == true)
            wait++;
        playParticule();
    }

    private void playParticule()
    {
        ParticleSystem.EmissionModule emission = myParticle.emission;
        if (this.GetComponentInParent<jellyFish>().up == true && isActivate == false)
        {
            emission.enabled = true;
            isActivate = true;
        }
        if (wait == 50)
        {
            emission.enabled = false;
            isActivate = true;
        }
        if (this.GetComponentInParent<jellyFish>().down == true)
        {
            isActivate = false;
            wait = 0;
        }
    }
}
