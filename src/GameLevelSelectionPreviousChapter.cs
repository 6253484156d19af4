/*
 * Moves the standard level map back one chapter on click. Sound and block breaking happen only
 * when the manager actually changes the chapter.
 */
using UnityEngine;

public class GameLevelSelectionPreviousChapter : MonoBehaviour {
	
	private void OnClick() {
        // Returns false on chapter 0, so nothing else runs there.
        bool prev = GameLevelSelectionManager.ChapterPrevious();
        
        if(prev) {
            SoundManager.PlayRandomHitSound();

            // Flip the 12 levels
            foreach (Transform child in transform) {
                child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
            }
        }
    }
}
