/*
 * Game-over button that shows the sweeper count; a click with at least one sweeper swaps the
 * game-over pane for the sweeper-use pane and sends an event.
 */
using UnityEngine;

public class SweeperButton : MonoBehaviour {

    private int amount;
    public UILabel amountLabel;
    public GameObject InAppPane;
    public GameObject SweeperUsePane;
    public GameObject GameOverPane;

    void OnEnable()
    {
        amount = SweeperManager.SweeperAmount();
        amountLabel.text = amount.ToString();
    }

    void OnClick()
    {
        amount = SweeperManager.SweeperAmount();
        if (amount <= 0)
        {
        }
        else
        {
            GameOverPane.SetActive(false);
            SweeperUsePane.SetActive(true);
            FlurryHandler.SendEvent("GameOver -> Sweeper Use Panel", false);
        }
    }

    void FixedUpdate()
    {
        // Compares against the count cached at the last enable or click, and on a change refreshes
        // the SweeperAmountUpdate label, not this button's label.
        if (amount != SweeperManager.SweeperAmount())
        {
            SweeperAmountUpdate.UpdateSweeperAmount();
        }
    }
}
