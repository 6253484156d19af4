/*
 * On click, logs an analytics event and opens the leaderboard through SocialAPI.
 */
using UnityEngine;

public class HighScores : Singleton<HighScores>
{
	private void OnClick() 
	{
		FlurryHandler.SendEvent("Show: High Scores", false);
		Singleton<SocialAPI>.Instance.ShowLeaderBoard();
	}
}
