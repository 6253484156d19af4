/*
 * Sends two running totals to the platform leaderboards and opens the leaderboard screen. Each
 * public report method passes its count and a fixed board ID to one private helper. That helper
 * reports the count and logs the board ID only when the platform says the report failed.
 */
using UnityEngine;

/// <summary>
/// Reports the totals to the platform's leaderboards and shows them.
/// </summary>
public class SocialAPI : Singleton<SocialAPI> {
	const string leaderboardTotalScore = "LEADERBOARD_ID_TOTAL_SCORE";
	const string leaderboardTotalBlocksBreaked = "LEADERBOARD_ID_TOTAL_BLOCKS_BREAKED";

	public void ReportTotalScore (int score) {
		_ReportScore(score, leaderboardTotalScore);
	}

	public void ReportTotalBlocksBreaked (int blocks) {
		_ReportScore(blocks, leaderboardTotalBlocksBreaked);
	}

	public void ShowLeaderBoard () {
		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// The parameter is long because the platform call takes a long, so the int totals widen
	/// without loss.
	/// </summary>
	void _ReportScore (long score, string leaderboardID) {
		Social.ReportScore(score, leaderboardID, (bool success) => {
			if(!success)
				Debug.Log("Leaderboard report failed: " + leaderboardID);
		});
	}
}
