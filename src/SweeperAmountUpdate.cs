/*
 * Shows SweeperManager's count in a label when enabled; the static UpdateSweeperAmount reruns that
 * refresh through the instance set in Awake.
 */
using UnityEngine;

public class SweeperAmountUpdate : MonoBehaviour {
    public UILabel amountLabel;
    private int amount;
    public static SweeperAmountUpdate instance;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        amount = SweeperManager.SweeperAmount();
        amountLabel.text = amount.ToString();
    }

    public static void UpdateSweeperAmount()
    {
        // Unity's bool check skips the call when no instance exists or it was destroyed.
        if (instance)
        {
            instance.OnEnable();
        }
    }
}
