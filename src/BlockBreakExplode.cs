/*
 * Removes its own GameObject four seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class BlockBreakExplode : MonoBehaviour {

	public BlockBreakExplode () {
	}
	
	private void Start(){
		Invoke ("KillParticles", 4.0f);
	}
	
	void Update () {
	
	}
	
	private void KillParticles(){
		Destroy (gameObject);
	}
}
