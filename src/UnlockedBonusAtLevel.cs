/*
 * Shows a notice when a level unlocks a bonus block. Start caches the unlock table from
 * BonusBlocksManager. Activate hides both panels and looks the level up in that table, then
 * UnlockedBonus sets the first panel's icon and a label chosen by system language, Turkish or
 * English. For indices 3 and 5 it also shows the second panel with the next icon and moves the
 * first panel up so both fit.
 */
using UnityEngine;

public class UnlockedBonusAtLevel : MonoBehaviour {

    /// <summary>
    /// Holds, for each bonus index, the level at which that bonus unlocks; the array position is
    /// the index passed to UnlockedBonus.
    /// </summary>
    int[] BonusBlockUnlocks;
    int bonusBlockAmount;

    public GameObject unlocked1, unlocked2;
    public UILabel bonusLabel1,bonusLabel2;
    public UI2DSprite bonusIcon1,bonusIcon2;
    public Transform positionMarkUp, positionMarkCenter;

    // Start is called just before any of the Update methods is called the first time.
    void Start () {
        BonusBlockUnlocks = BonusBlocksManager.GetBonusBlocksUnlocks();
        bonusBlockAmount = BonusBlockUnlocks.Length;
    }

    public Sprite[] bonusIcons;

    /// <summary>
    /// Only the first bonus whose unlock level equals level is shown, because the loop breaks after
    /// it; if none matches, both panels stay hidden. Relies on Start having filled the table.
    /// </summary>
    public void Activate(int level)
    {
        unlocked1.SetActive(false);
        unlocked2.SetActive(false);
        // Reset to the centre each time so a two-panel layout, which moves this panel up, does not
        // carry over to the next call.
        unlocked1.transform.position = positionMarkCenter.position;

        for (int i = 0; i < bonusBlockAmount; i++)
        {
            if (level == BonusBlockUnlocks[i])
            {
                UnlockedBonus(i);
                break;
            }
        }
    }

    /// <summary>
    /// index selects the icon and label. For the paired cases the second icon is index + 1, so
    /// bonusIcons must reach past that index.
    /// </summary>
    public void UnlockedBonus(int index)
    {
        unlocked1.SetActive(true);

        bonusIcon1.sprite2D = bonusIcons[index];

        switch (index)
        {
            case 0: 
                if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Elmas \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Diamond \nUnlocked";
                }  
            break;
            case 1: 
                 if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Zaman \nYavaslatma \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Time Warp \n Unlocked";
                }  
            break;
            case 2: 
                   if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Ates Topu \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Fireball \nUnlocked";
                }  
            break;
            case 3: 
                  if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Küçülme \nAÇILDI";
                    bonusLabel2.text = "Büyüme \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Scale Down \nUnlocked";
                    bonusLabel2.text = "Scale Up \nUnlocked";
                }  
                // Example: index 3 shows icons 3 and 4, with the first panel moved to
                // positionMarkUp.
                unlocked2.SetActive(true);
                unlocked1.transform.position = positionMarkUp.position;
                bonusIcon2.sprite2D = bonusIcons[index + 1];

            break;
            case 5: 
                   if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Yavaslama \nAÇILDI";
                    bonusLabel2.text = "HIzlanma \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Slow Down \nUnlocked";
                    bonusLabel2.text = "Speed Up \nUnlocked";
                }  
                unlocked2.SetActive(true);
                unlocked1.transform.position = positionMarkUp.position;
                bonusIcon2.sprite2D = bonusIcons[index + 1];

            break;
            case 7: 
                  if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Bomba \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Bomb \nUnlocked";
                }  
            break;
            case 8: 
                    if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Simsek \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Lightning \nUnlocked";
                }  
          
            break;
            case 9: 
                    if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    bonusLabel1.text = "Klonlama \nAÇILDI";
                }
                else
                {
                    bonusLabel1.text = "Clones \nUnlocked";
                }  
                          
            break;
            // Indices with no case, such as 4 and 6, log an error. By then the first panel is
            // already active with its icon, and its label keeps whatever text it had before.
            default:	Debug.LogError("Unknown Bonus Index");	
            break;
        }
    }
}
