/*
 * Runs the level-cleared sequence every time the panel is enabled. The two result widgets are
 * first reset to zero scale. A coroutine then plays a sound unless muted, sets a title that
 * depends on the system language, and scales the widgets in one after the other. The next button
 * appears only at the end.
 */
using UnityEngine;
using System.Collections;

public class CompleteLevelPanel : MonoBehaviour {

	public GameObject nextLevelButton;
	public GameObject blocksCleared;
	public GameObject coinsGained;
	
	public UILabel completeLevelLabel;
	
	public AudioClip completeLevelSound;
	public AudioSource completeLevelSoundPlayer;

	public CompleteLevelPanel () {
	}
	
	private void OnEnable(){
		nextLevelButton.SetActive(false);
		
		blocksCleared.SetActive(true);
		blocksCleared.transform.localScale = Vector3.zero;
		
		coinsGained.SetActive(true);
		coinsGained.transform.localScale = Vector3.zero;
		
		StartCoroutine (_CompleteLevelSequence ());
	}
	
	private IEnumerator _CompleteLevelSequence(){
		if (!SoundManager.ReadMuteState()) {
			completeLevelSoundPlayer.PlayOneShot (completeLevelSound);
		}
		
		// The level index is zero-based, so index 0 is shown as level 1.
		var level = GameLevelManager.GetCurrentLevelIndex () + 1;
		
		BlockBreakEffectsHandler.SetCompleteLevelEffect (true);
		
		if (Application.systemLanguage == SystemLanguage.Turkish) {
			completeLevelLabel.text = level + ". Bolumu Temizledin";
		} else {
			completeLevelLabel.text = "level " + level  + " Cleared";
		}
		
		yield return new WaitForSeconds (0.5f);
		
		TweenScale.Begin (blocksCleared, 0.15f, Vector3.one);
		
		CameraActions.CameraShake ();
		
		yield return new WaitForSeconds (0.3f);
		
		// The coin label is filled just before its widget scales in, so it never appears with a
		// stale value.
		CoinLabelCoinGainedAtLevel.UpdateCoinLabel (GameManager.GetCoinGainedAtLevelCurrent ());
		TweenScale.Begin (coinsGained, 0.15f, Vector3.one);
		
		yield return new WaitForSeconds (0.5f);
		
		nextLevelButton.SetActive(true);
	}
	
}
