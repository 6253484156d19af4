/*
 * Pops a menu block into view on enable and spawns its break effect on demand.
 */
using UnityEngine;
using System.Collections;

public class MenuBlockScript : MonoBehaviour {
	public GameObject blockBreakEffect;
	public GameObject blockHalo;
	public bool shouldTween = true;
	private Vector3 originalScale = new Vector3(15f, 1f, 15f);
   	void OnEnable(){
   		if (shouldTween){		
			blockHalo.SetActive(false) ;
			transform.localScale = Vector3.zero;
			StartCoroutine(blockMovements());
		}

	
   	}
	
	void Start () {
		if(BlocksManager.IsDeviceLowGrade()){
		 	blockHalo.SetActive(false);
		}
	}

	
	void OnApplicationQuit(){
		Destroy(gameObject);
	}

	 
	
	public void OnBreak(){
		Instantiate(blockBreakEffect, transform.position, Quaternion.identity);
	}

   	/// <summary>
   	/// Waits a quarter of the squared distance from the world origin, e.g. 2 s at (2, 2, 0),
   	/// overshoots X and Z by 2, then settles on the fixed 15, 1, 15 scale and shows the halo.
   	/// </summary>
   	IEnumerator blockMovements(){
		yield return new WaitForSeconds(Vector3.SqrMagnitude(transform.position) / 4f);
   		TweenScale.Begin(gameObject, 0.1f, originalScale + new Vector3(2f, 0f, 2f));
		yield return new WaitForSeconds(0.2f);
		blockHalo.SetActive(true);
		TweenScale.Begin(gameObject, 0.1f, originalScale);
   	}
}
