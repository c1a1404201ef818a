/*
 * Switches the y velocity of two smoke particle systems between -2.5 and -1.35 when change_rate is
 * called, based on the left and right flags.
 */
using UnityEngine;

public class change_jet_rate : MonoBehaviour {
    public ParticleSystem smoke_R;
    public ParticleSystem smoke_L;
    ParticleSystem.MinMaxCurve rate_vel;
    ParticleSystem.MinMaxCurve rate_vel2;
    public bool left;
    public bool right;
    /// <summary>
    /// These modules act on the live particle systems, so assigning through the cached copies
    /// changes the emitted smoke.
    /// </summary>
    ParticleSystem.VelocityOverLifetimeModule vel;
    ParticleSystem.VelocityOverLifetimeModule vel2;
    void Start () {
        vel = smoke_R.GetComponent<ParticleSystem>().velocityOverLifetime;
        vel2 = smoke_L.GetComponent<ParticleSystem>().velocityOverLifetime;
        rate_vel = new ParticleSystem.MinMaxCurve();
        rate_vel2 = new ParticleSystem.MinMaxCurve();
        rate_vel.constantMax = -2.5f;
        rate_vel2.constantMax = -1.35f;
    }

    public void change_rate()
    {
        // left chooses the value for smoke_R and right chooses it for smoke_L; a true flag picks
        // -2.5, a false one -1.35.
        this.vel.y = left ? rate_vel : rate_vel2;
        this.vel2.y = right ? rate_vel : rate_vel2;
    }
}
