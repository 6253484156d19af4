/*
 * Shows a one-off text label. Once the text is set, it fades out, grows by 1.3x and removes its
 * own GameObject.
 */
using UnityEngine;

public class AlertText : MonoBehaviour {

	public UILabel textLabel;

	public AlertText () {
	}

	public void SetText(string text){
		textLabel.text = text;
		DestroyText ();
	}

	public void DestroyText(){
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "time", 1.5f, "delay", 0.35f));
		iTween.ScaleTo(gameObject, gameObject.transform.localScale * 1.3f, 2);
		
		Destroy (gameObject, 0.6f);
	}
}
