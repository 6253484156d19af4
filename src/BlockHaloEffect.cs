using UnityEngine;

/// <summary>
/// Hides itself 0.5 seconds after each enable.
/// </summary>
public class BlockHaloEffect : MonoBehaviour {

	void OnEnable () 
    {
        CancelInvoke ();
        Invoke ("_DisableSelf", 0.5f);
	}
	
    void _DisableSelf()
    {
        this.gameObject.SetActive (false);
    }
}
