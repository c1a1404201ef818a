/*
 * After each enable, counts down effectDuration seconds, then stops the particle system with its
 * children and disables any CFX_Demo_Translate on the object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    // Update is called once per frame
    void Update()
    {
        // Once d reaches zero it stays there until the next enable, so the stop happens only once
        // per enable.
        if(d > 0)
        {
            d -= Time.deltaTime;
            if(d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate objTranslation = gameObject.GetComponent<CFX_Demo_Translate>();
                if (objTranslation != null)
                {
                    objTranslation.enabled = false;
                }
            }
        }
    }
}
