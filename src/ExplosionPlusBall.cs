/*
 * Moves a projectile along one axis at 4 units per second. It breaks and shakes any block it
 * passes and triggers bonus blocks. It is removed on hitting a platform or any other untagged
 * object, or after 2 seconds.
 */
using UnityEngine;

public class ExplosionPlusBall : MonoBehaviour {

	private float speed = 4f;
	private Vector3 velocityVector = Vector3.zero;
	
	public void UpdateDirection (int ballDirection) {
		// 0 is +x, 1 is +y, 2 is -x and 3 is -y; any other value leaves the velocity at zero.
		switch(ballDirection) {
			case 0: {
				velocityVector = new Vector3(speed, 0, 0);
				break;
			}
			case 1: {
				velocityVector = new Vector3(0, speed, 0);
				break;
			}
			case 2: {
				velocityVector = new Vector3(-speed, 0, 0);
				break;
			}
			case 3: {
				velocityVector = new Vector3(0, -speed, 0);
				break;
			}
		}
		rigidbody.velocity = velocityVector;
		Destroy (gameObject, 2f);
	}
	
	void OnTriggerEnter (Collider c) {
		if(c.gameObject.tag == "Block") {
			c.gameObject.GetComponent<BlockScript>().OnBreak(transform.position, true);
			BlocksManager.ShakeBlocks(c.gameObject, 4);
		} else if(c.gameObject.tag == "Platform") {
			Destroy(gameObject);
		} else if(c.gameObject.tag == "Bonus") {
			c.gameObject.GetComponent<BonusBlock>().OnBreak();
		} else {
			Destroy(gameObject);
		}
	}
}
