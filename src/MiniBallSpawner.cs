/*
 * Creates a mini ball as a child at this object's position and hands it the four border platforms.
 */
using UnityEngine;

public class MiniBallSpawner : MonoBehaviour {
    
    public GameObject topPlatform;
	public GameObject bottomPlatform;
	public GameObject leftPlatform;
	public GameObject rightPlatform;

    public GameObject miniBallPrefab;

	// Use this for initialization
	void Start () {
	}
	
	public void SpawnMiniBall() {
		GameObject miniBallInstance = Instantiate(miniBallPrefab, transform.position, Quaternion.identity) as GameObject;

		miniBallInstance.transform.parent = transform;
		miniBallInstance.transform.localScale = Vector3.one;
		// Set again after parenting, replacing the origin that the ball's OnEnable set during
		// Instantiate.
		miniBallInstance.transform.position = transform.position;

		MiniBallBehaviour miniBallBehaviour = miniBallInstance.GetComponent<MiniBallBehaviour>();

		// Assigned before the ball's Start, which caches these platforms' positions.
		miniBallBehaviour.topPlatform = topPlatform;
		miniBallBehaviour.bottomPlatform = bottomPlatform;
		miniBallBehaviour.leftPlatform = leftPlatform;
		miniBallBehaviour.rightPlatform = rightPlatform;
	}
}
