/*
 * Restarts a particle effect from its beginning through a static ShowJumpHalo that uses the
 * instance set in Awake.
 */
using UnityEngine;

public class TouchHalo : MonoBehaviour {
    public static TouchHalo instance;
    public ParticleSystem touchParticle;
    void Awake()
    {
        instance = this;
    }

    public static void ShowJumpHalo()
    {
        instance._ShowJumpHalo();
    }

    private void _ShowJumpHalo()
    {
        // Rewinding to 0 makes each call play the effect from its start.
        touchParticle.time = 0;
        touchParticle.Play();
    }

}
