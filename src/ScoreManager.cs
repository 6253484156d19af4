/*
 * Holds the current points, the total score and the total blocks broken. It mirrors each into
 * CryptoPlayerPrefs under fixed keys and reports the totals to SocialAPI. Start loads each stored
 * value, using 0 when missing, writes it back and reports both totals. Static wrappers go through
 * the instance set in Awake, so they need that object to exist; only GetTotalBlocksBreaked checks
 * for it. GainPoints and LosePoints change points in memory only, and SaveNewScoreToPP persists
 * them.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	private static ScoreManager instance;
	public  int scorePoint;
	public  int totalScore;
	public int totalBlocksBreaked;
	
	private string scorePointsId = "ScorePoints";
	private string totalScoreId = "TotalScore";
	private string totalBlocksBreakedId = "TotalBlocksBreaked";
	
	 void Awake ()
	{
		instance = this;
	}
	
	void Start () {
		// Writing the value back also creates any missing key with 0, so later reads of these keys
		// find a value.
		if (!CryptoPlayerPrefs.HasKey(scorePointsId))
			_SaveScoreToPP(0);
		else
			_SaveScoreToPP(CryptoPlayerPrefs.GetInt(scorePointsId));
		
		if (!CryptoPlayerPrefs.HasKey(totalScoreId))
			_SaveTotalScore(0, true);
		else
			_SaveTotalScore(CryptoPlayerPrefs.GetInt(totalScoreId),true);
		
		if (!CryptoPlayerPrefs.HasKey(totalBlocksBreakedId))
			_TotalBlockBreakedToPP(0, true);
		else
			_TotalBlockBreakedToPP(CryptoPlayerPrefs.GetInt(totalBlocksBreakedId), true);
	}
	
	void _SaveScoreToPP(int score)
	{
		scorePoint = score;
		CryptoPlayerPrefs.SetInt(scorePointsId,scorePoint);
		CryptoPlayerPrefs.Save();
	}
	
	/// <summary>
	/// shouldSend defaults to false, so only callers passing true report the total to SocialAPI.
	/// </summary>
	void _SaveTotalScore(int score, bool shouldSend = false)
	{
		totalScore = score;
		CryptoPlayerPrefs.SetInt(totalScoreId, totalScore);
		CryptoPlayerPrefs.Save();
		if (shouldSend)
		{
			Singleton<SocialAPI>.Instance.ReportTotalScore(totalScore);
		}
	}
	
	void _TotalBlockBreakedToPP(int value, bool  shouldSend = false)
	{
		totalBlocksBreaked = value;
		CryptoPlayerPrefs.SetInt(totalBlocksBreakedId, totalBlocksBreaked);
		CryptoPlayerPrefs.Save();
		if (shouldSend)
		{
			Singleton<SocialAPI>.Instance.ReportTotalBlocksBreaked(totalBlocksBreaked);
		}
	}
	
	public static void SaveNewScoreToPP()
	{
		instance._SaveScoreToPP(instance.scorePoint);
		// Saves the in-memory total without reporting it.
		instance._SaveTotalScore(instance.totalScore);
	}

	public static void AddTotalScoreToPP(int amountToAdd)
	{
		instance._AddTotalScoreToPP(amountToAdd);
	}

	void _AddTotalScoreToPP(int amountToAdd)
	{
		// Adds to the stored value, not the field: stored 100 plus 25 saves 125 and sets
		// totalScore to 125.
		_SaveTotalScore(amountToAdd + CryptoPlayerPrefs.GetInt(totalScoreId));
	}
	
	public static void AddNewBlocksBreakedToPP(int amountToAdd , bool shouldSend = false)
	{
		instance._AddNewBlocksBreakedToPP(amountToAdd, shouldSend);
	}
	
	void _AddNewBlocksBreakedToPP(int amountToAdd, bool shouldSend)
	{
		// Same pattern as the score: the stored count plus amountToAdd becomes both the field and
		// the saved value.
		_TotalBlockBreakedToPP(amountToAdd + CryptoPlayerPrefs.GetInt(totalBlocksBreakedId), shouldSend);
	}

	public static int GetPoints()
	{
		return instance.scorePoint;
	}
	
	public static int GetTotalScore()
	{
		return instance.totalScore;
	}
	
	public static int GetTotalBlocksBreaked()
	{
		// Unity's bool check is false for a missing or destroyed instance, so this returns 0 and
		// does not throw.
		if(instance)
			return instance.totalBlocksBreaked;
		return 0;
	}

    public static void RenewTotalScore()
    {
        instance._RenewTotalScore();
    }

    void _RenewTotalScore()
    {
        // Re-reads the stored total, defaulting to 0, and reports it to SocialAPI again.
        _SaveTotalScore(CryptoPlayerPrefs.GetInt(totalScoreId, 0),true);
    }

    public static void GainPoints(int point)
    {
        // Changes memory only and then tells CoinLabel to refresh; nothing is saved here.
        instance.scorePoint += point;
        CoinLabel.UpdateCoinLabel();
    }
    public static void LosePoints(int point)
    {
        // There is no lower bound, so points can go negative.
        instance.scorePoint -= point;
        CoinLabel.UpdateCoinLabel();
    }
}
