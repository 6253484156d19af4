/*
 * Moves the user-level map to the next chapter on click. Only when GameLevelSelectionManagerUser
 * reports a change does it play a sound and break every child block.
 */
using UnityEngine;

public class GameLevelSelectionNextChapterUser : MonoBehaviour {

	private void OnClick() {
        // Returns false on the last chapter, leaving sound and blocks untouched.
        bool next = GameLevelSelectionManagerUser.ChapterNext();

        if(next) {
            SoundManager.PlayRandomHitSound();

            // Flip the 12 levels
            foreach (Transform child in transform) {
                child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
            }
        }
    }
}
