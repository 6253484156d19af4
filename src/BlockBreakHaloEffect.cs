using UnityEngine;

/// <summary>
/// Pooled halo burst that returns itself to the pool after 1.7 seconds.
/// </summary>
public class BlockBreakHaloEffect : MonoBehaviour {

    void OnEnable () 
    {
        particleSystem.Play ();
        // Clears a pending disable so a reused halo gets the full 1.7 seconds.
        CancelInvoke ();
        Invoke ("_DisableSelf", 1.7f);
	}
	
    void _DisableSelf()
    {
        OnDisable();
        this.gameObject.SetActive (false);
    }

    void OnDisable()
    {
        particleSystem.time = 0;
        particleSystem.Clear();
        particleSystem.Stop();
    }

}
