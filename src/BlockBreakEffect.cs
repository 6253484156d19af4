/*
 * Plays a pooled particle effect each time its object is enabled. Two seconds later it either
 * destroys the object or resets and deactivates it for reuse.
 */
using UnityEngine;

public class BlockBreakEffect : MonoBehaviour {

    public bool shouldDestroy;

	void OnEnable () 
    {
        particleSystem.Play ();
        // Cancelling pending invokes restarts the two-second timer when the object is re-enabled
        // early.
        CancelInvoke ();

        if (shouldDestroy)
        {
            Destroy(this.gameObject, 2f);
        }
        else
        {
            Invoke("_DisableParticle", 2f);
        }
     
	}
	
    void _DisableParticle()
    {
        OnDisable();
        this.gameObject.SetActive (false);

    }


    void OnApplicationQuit()
    {
        Destroy(this.gameObject);
    }

    void OnDisable()
    {
        particleSystem.time = 0;
        particleSystem.Clear();
        particleSystem.Stop();
    }


}
