/*
 * Shrinks a bonus label on wake, then grows it back to its original scale while it fades, and
 * deactivates it after 1.2 seconds rather than destroying it.
 */
using UnityEngine;

public class BonusText : MonoBehaviour {
	private Vector3 scaleOriginal;
	
	void Awake () {
		scaleOriginal = transform.localScale;
		gameObject.transform.localScale = scaleOriginal * 0.005f;
	}
	
	public void DestroyText () {
		iTween.FadeTo(gameObject,iTween.Hash("alpha", 0, "time", 0.9f, "delay", 0.35f));
		iTween.ScaleTo(gameObject, scaleOriginal, 2.0f);
		Invoke("_DisableSelf", 1.2f);
	}
	
	void _DisableSelf () {
		gameObject.SetActive(false);
	}
}
