/*
 * When enabled, stops and clears every particle system on this object and its children. A
 * coroutine restarts them all one frame later, using the array that OnEnable caches.
 */
using System.Collections;

public class CFX_ShurikenThreadFix : UnityEngine.MonoBehaviour
{
    UnityEngine.ParticleSystem[] systems;


    void OnEnable()
    {
        systems = GetComponentsInChildren<UnityEngine.ParticleSystem>() as UnityEngine.ParticleSystem[];
        foreach (UnityEngine.ParticleSystem ps in systems)
        {
            ps.Stop(true);
            ps.Clear(true);
        }

        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;

        foreach (UnityEngine.ParticleSystem ps in systems)
        {
            ps.Play(true);
        }

    }
}
