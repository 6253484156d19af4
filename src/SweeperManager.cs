/*
 * Holds the player's sweeper count and persists it through CryptoPlayerPrefs under the
 * SweeperAmount key. Start grants one sweeper on first run and otherwise reloads the saved count.
 * Every change goes through _SaveAmountToPP, which updates the field and saves.
 */
using UnityEngine;

public class SweeperManager : MonoBehaviour
{
    public static SweeperManager instance;
    public GameObject sweeperPrefab;
    private int sweeperAmount;

    private string id = "SweeperAmount";

    void Awake()
    {
        instance = this;
    }
    void Start()
    {

        if (!CryptoPlayerPrefs.HasKey(id))
        {
            
            _SaveAmountToPP(1);
        }
        else
        {
            _SaveAmountToPP(CryptoPlayerPrefs.GetInt(id, 0));
        }
    }

    private void _SaveAmountToPP(int amount)
    {
        sweeperAmount = amount;
        CryptoPlayerPrefs.SetInt(id, amount);
        CryptoPlayerPrefs.Save();
    }


    public static int SweeperAmount()
    {
        return instance._SweeperAmount();
    }
    private int _SweeperAmount()
    {
        return sweeperAmount;
    }

    public static void SweeperUse()
    {
        instance._SweeperUse();
    }
    private void _SweeperUse()
    {
        // Callers check the count first; SweeperButton opens the use pane only when it is above
        // zero.
        sweeperAmount--;
        _SaveAmountToPP(sweeperAmount);

        // Spawning the prefab starts the sweep, and then GameTimeManager.ContinueWithSweeper is
        // called.
        Instantiate(sweeperPrefab);
        GameTimeManager.ContinueWithSweeper();
    }

    public static void SweeperBought(int amount)
    {
        instance._SweeperBought(amount);
    }
    private void _SweeperBought(int amount)
    {
        sweeperAmount += amount;
        _SaveAmountToPP(sweeperAmount);
    }
}
