/*
 * Shows a one-time tutorial screen for level indices 0 and 1, choosing Turkish or default text by
 * system language. Each level's shown flag is loaded from CryptoPlayerPrefsX in Awake and set when
 * the screen opens, so the screen appears once per level index across sessions. Callers hide it
 * with ToggleTutorial(false, level).
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
    public static TutorialScript instance;
    public GameObject tutorialScreen;

    public GameObject tutorialTextTr;
    public GameObject tutorialText;
    private GameObject tutorialTextToShow;
    private bool tutLevel1Showed;
    private bool tutLevel2Showed;
    private string tutLevel1 = "showedTutLevel1";
    private string tutLevel2 = "showedTutLevel2";

    void Awake()
    {
        instance = this;
        tutLevel1Showed = CryptoPlayerPrefsX.GetBool(tutLevel1, false);
        tutLevel2Showed = CryptoPlayerPrefsX.GetBool(tutLevel2, false);

        tutorialTextToShow = tutorialText;
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            tutorialTextToShow = tutorialTextTr;
        }

        // Starts hidden; only _ToggleTutorial opens it.
        tutorialScreen.SetActive(false);
    }


    public static void ToggleTutorial(bool showTut, int level)
    {
        instance._ToggleTutorial(showTut, level);
    }

    private void _ToggleTutorial(bool showTut, int level)
    {
        if (showTut)
        {
            // The flag is saved before the screen shows, so leaving mid-tutorial still counts it
            // as seen.
            if (level == 0 && !tutLevel1Showed)
            {
                
                CryptoPlayerPrefsX.SetBool(tutLevel1, true);
                tutLevel1Showed = true;
                tutorialScreen.SetActive(true);
                tutorialTextToShow.SetActive(true);
            }
            // Any other level index, or one already seen, leaves the screen unchanged.
            if (level == 1 && !tutLevel2Showed)
            {
                CryptoPlayerPrefsX.SetBool(tutLevel2, true);
                tutLevel2Showed = true;
                tutorialScreen.SetActive(true);
                tutorialTextToShow.SetActive(true);
            }
        }
        else
        {
            // Hiding ignores the level and deactivates whichever text was chosen in Awake.
            tutorialScreen.SetActive(false);
            tutorialTextToShow.SetActive(false);
        }

        
    }

    /// <summary>
    /// Clears only the saved flags; the cached fields stay true until the next Awake.
    /// </summary>
    private void _ResetTutorial()
    {
        CryptoPlayerPrefsX.SetBool(tutLevel1, false);
        CryptoPlayerPrefsX.SetBool(tutLevel2, false);
    }
}
