/*
 * Once enabled, checks the attached particle system every half second. When neither it nor its
 * children have live particles, it deactivates or destroys this object and stops checking.
 */
using System.Collections;

[UnityEngine.RequireComponent(typeof(UnityEngine.ParticleSystem))]
public class CFX_AutoDestructShuriken : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// When true, a finished effect is deactivated instead of destroyed, so it can be enabled
    /// again.
    /// </summary>
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new UnityEngine.WaitForSeconds(0.5f);
            if (!GetComponent<UnityEngine.ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                    gameObject.SetActive(false);
                else
                    UnityEngine.Object.Destroy(gameObject);

                break;
            }
        }
    }
}
