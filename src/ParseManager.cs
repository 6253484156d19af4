/*
 * Manages interstitial ad frequencies. Awake loads cached values from CryptoPlayerPrefs,
 * defaulting to 5. Start requests fresh values from two Parse AdFrequency objects without waiting
 * for them. On quit, whatever values are held at that moment are written back to prefs.
 */
using UnityEngine;
using Parse;

public class ParseManager:Singleton<ParseManager> {

    public int GameOverInterstFrequency;
    public int LevelCompleteInterstFrequency;
    public int VideoAdsFrequency;
    private string GameOverInterstFrequencyString = "GameOverInterstFrequency";
    private string LevelCompleteInterstFrequencyString = "LevelCompleteInterstFrequency";

    // Use this for initialization
    void Awake() {
        GameOverInterstFrequency = CryptoPlayerPrefs.GetInt(GameOverInterstFrequencyString, 5);
        LevelCompleteInterstFrequency = CryptoPlayerPrefs.GetInt(LevelCompleteInterstFrequencyString, 5);
    }

    void Start() {
        _SaveAdFrequency();
    }

    private void _SaveAdFrequency() {
        ParseQuery<ParseObject> query = ParseObject.GetQuery("AdFrequency");
        // Each field keeps its cached value until its fetch finishes. The two fetches are
        // independent and may complete in any order.
        query.GetAsync("DL1X3bLNVc").ContinueWith(t => {
            ParseObject adFrequencyObject = t.Result;
            GameOverInterstFrequency = adFrequencyObject.Get<int>("AdFrequencyValue");
        });

        ParseQuery<ParseObject> query2 = ParseObject.GetQuery("AdFrequency");
        query2.GetAsync("rJjOIuq2Iu").ContinueWith(t => {
            ParseObject adFrequencyObject = t.Result;
            LevelCompleteInterstFrequency = adFrequencyObject.Get<int>("AdFrequencyValue");
        });
    }

    /// <summary>
    /// Because saving happens only here, values fetched in this session become the next session's
    /// Awake values.
    /// </summary>
    void OnApplicationQuit() {
        CryptoPlayerPrefs.SetInt(GameOverInterstFrequencyString, GameOverInterstFrequency);
        CryptoPlayerPrefs.SetInt(LevelCompleteInterstFrequencyString, LevelCompleteInterstFrequency);
        CryptoPlayerPrefs.Save();
    }
}
