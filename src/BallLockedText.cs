/*
 * Shows a short-lived label naming the level that must be cleared to unlock a ball, in Turkish or
 * English depending on the system language, then fades, grows and destroys it.
 */
using UnityEngine;

public class BallLockedText : MonoBehaviour {
	public UILabel textLabel;
	
	private Vector3 textVelocity;
	
	public void GenerateText (int index) {
		SoundManager.PlayLockedSound();
		// Starts tiny so the ScaleTo in DestroyText grows it to 0.1.
		gameObject.transform.localScale = Vector3.one * 0.01f;
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			textLabel.text = CustomizationHandler.GetUnlockLevelForBall(index) + ". Bölümü\n" +  "Temizlemen Gerekli";
		} else {
			textLabel.text = "Clear Level " + CustomizationHandler.GetUnlockLevelForBall(index) + " To Unlock";
		}
		DestroyText();
	}
	
	public void DestroyText () {
		iTween.FadeTo(gameObject,iTween.Hash("alpha", 0, "time", 1.5f, "delay", 0.35f));
		iTween.ScaleTo(gameObject, Vector3.one * 0.1f, 2.0f);
		Destroy(gameObject, 1.6f);
	}
}
