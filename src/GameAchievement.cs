/*
 * Holds one achievement's completion flag, loaded from CryptoPlayerPrefsX under its string key at
 * construction. CompleteAchievement reports full progress through Unity's Social API. Only on
 * success does it save the flag and reload it.
 */
using UnityEngine;

public class GameAchievement : MonoBehaviour {

	public bool isCompleted;
	
	private int achievementIndex;
	private string achievementID;
	private string achievementPPString;
	
	public GameAchievement(int index){
		achievementIndex = index;

		achievementID = AchievementManager.AchievementIDs[achievementIndex];
		achievementPPString = AchievementManager.AchievementStrings[achievementIndex];

		_CheckStatus ();
	}

	private void _CheckStatus(){
		isCompleted = CryptoPlayerPrefsX.GetBool (achievementPPString, false);
	}

	public void CompleteAchievement(){
		Social.ReportProgress (achievementID, 1000.0, (bool success) => {
			if(success){
				CryptoPlayerPrefsX.SetBool(achievementPPString, true);
				_CheckStatus();
			}
		});
	}
}
