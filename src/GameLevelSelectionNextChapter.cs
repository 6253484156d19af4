/*
 * Moves the standard level map to the next chapter on click. Only when the chapter actually
 * changes does it play a hit sound and break every child block.
 */
using UnityEngine;

public class GameLevelSelectionNextChapter : MonoBehaviour {

	private void OnClick() {
        bool next = GameLevelSelectionManager.ChapterNext();

        if(next) {
            SoundManager.PlayRandomHitSound();

            // Flip the 12 levels
            foreach (Transform child in transform) {
                // Every direct child must carry a MenuBlockScript.
                child.gameObject.GetComponent<MenuBlockScript>().OnBreak();
            }
        }
    }
}
