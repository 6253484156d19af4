/*
 * Accepting spends a sweeper, sends two events, hides the pane and unpauses the ball.
 */
using UnityEngine;

public class SweeperUseYesButton : MonoBehaviour {
    public GameObject SweeperUsePane;
    void OnClick()
    {
        SweeperManager.SweeperUse();
        FlurryHandler.SendEvent("GameOver -> Sweeper Use Pane -> Sweeper Used", false);

        // The level index is 0-based, so index 0 is reported as level 1.
        string sweeperUsedAt = "Sweeper Used On Level " + (GameLevelManager.GetCurrentLevelIndex() + 1);
        FlurryHandler.SendEvent(sweeperUsedAt, false);

        SweeperUsePane.SetActive(false);
        PlayerBehaviour.TogglePauseBall(false);
    }
}
