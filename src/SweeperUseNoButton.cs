/*
 * Declining sends an event and swaps the sweeper-use pane back to the game-over pane.
 */
using UnityEngine;

public class SweeperUseNoButton : MonoBehaviour {
    public GameObject GameOverPane;
    public GameObject SweeperUsePane;
    void OnClick()
    {
        FlurryHandler.SendEvent("GameOver -> Sweeper Use Pane -> Sweeper Not Used", false);
        GameOverPane.SetActive(true);
        SweeperUsePane.SetActive(false);
    }
}
