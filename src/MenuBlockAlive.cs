/*
 * Makes a menu block pulse by tweening its Y scale up and down by 1 at random intervals while it
 * is enabled, unless the device is low-grade.
 */
using UnityEngine;
using System.Collections;

public class MenuBlockAlive : MonoBehaviour {

	bool isActive;

	private Vector3 originalScale;
	private Vector3 scaleFactor;
	float tweenTime = 0.2f;
	private GameObject gameObjectCurrent;

	void Start () {
		isActive = !BlocksManager.IsDeviceLowGrade();
		gameObjectCurrent = gameObject;
		scaleFactor = new Vector3(1f, 0f, 1f);
	}

    void OnEnable(){
    	isActive = !BlocksManager.IsDeviceLowGrade();
    	StartCoroutine("blockMovements");
    }

    void OnDisable(){
    	isActive = false;
        StopCoroutine("blockMovements");
	}

   	/// <summary>
   	/// originalScale is taken after the first 1.5 s wait, which also gives Start time to set
   	/// gameObjectCurrent. Clearing isActive or disabling the object ends the loop.
   	/// </summary>
   	IEnumerator blockMovements(){
		yield return new WaitForSeconds(1.5f);
		originalScale = gameObjectCurrent.transform.localScale;
		while(isActive){
			yield return new WaitForSeconds(Random.Range(0.2f, 0.4f));
			TweenScale.Begin (gameObjectCurrent, tweenTime, originalScale + scaleFactor);
			yield return new WaitForSeconds(tweenTime);
			TweenScale.Begin (gameObjectCurrent, tweenTime, originalScale - scaleFactor);
			yield return new WaitForSeconds(tweenTime);
			yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));
		}
   	}
}
