using UnityEngine;

/// <summary>
/// Pooled floating score text. It starts tiny, flies away from the break point, grows, fades out,
/// then deactivates itself for reuse.
/// </summary>
public class CoinText : MonoBehaviour {

	Vector3 ballVelocity;
	Vector3 scaleOriginal;
	// Use this for initialization
	void Awake () {
		scaleOriginal = transform.localScale;
		gameObject.transform.localScale = Vector3.one * 0.01f;
	}
	
	public void DestroyText (Vector3 breakedObjectPosition) {
		// Zero-time fade to full alpha restores opacity left at 0 from the previous use.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.0f));

		ballVelocity = gameObject.transform.position - breakedObjectPosition;
		// Velocity is 4 times the offset from the breaking object, so text far from the impact
		// moves faster.
		gameObject.GetComponent<Rigidbody2D>().velocity = ballVelocity * 4;
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.9f, "delay", 0.35f));
		iTween.ScaleTo(gameObject, scaleOriginal, 1.2f);
		Invoke ("DisableSelf", 1.5f);
	}

	public void DisableSelf(){
		iTween.Stop(gameObject);
		// Back to tiny for the next use, because Awake runs only once per pooled object.
		transform.localScale = Vector3.one * 0.01f;
		gameObject.SetActive (false);
	}
}
