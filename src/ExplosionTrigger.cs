/*
 * On start, pushes every collider named "BlockPiece" within 0.5 units with an explosion force of
 * 5. The explosion centre is nudged randomly by up to 0.01 in x and y.
 */
using UnityEngine;

public class ExplosionTrigger : MonoBehaviour {
	
	public ExplosionTrigger () {
	}
	
	private void Start(){
		Vector3 pos = transform.position + new Vector3 (Random.Range (-0.01f, 0.01f), Random.Range (-0.01f, 0.01f), 0);
		
		Collider[] overlappedColliders = Physics.OverlapSphere (transform.position, 0.5f);
		for (int i=0; i<overlappedColliders.Length; i++) {
			if (overlappedColliders[i].gameObject.name == "BlockPiece"){
				overlappedColliders[i].rigidbody.AddExplosionForce(5, pos, 0.5f);
			}
		}
	}
}
