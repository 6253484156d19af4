using UnityEngine;

public class LevelSelectionLevelToggle : MonoBehaviour
{
	// If TRUE, switches the level selection map to USER level select.
	public bool isUserLevelsButton;
    
    private void OnClick()
    {
        // Only sets the mode flag; the button's Inspector value decides whether user or bundled
        // levels are chosen.
        GameLevelManager.SetIsPlayingUserLevel(isUserLevelsButton);
    }
}
