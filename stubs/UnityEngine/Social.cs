// Stand-in for the engine's Social (UnityEngine): reports print and succeed.
using System;

namespace UnityEngine {
	public static class Social {
		/// <summary>
		/// The callback always gets true here; in Unity the result comes from the active social
		/// platform.
		/// </summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Console.WriteLine(FormattableString.Invariant($"Social.ReportProgress: {achievementID} {progress}"));
			callback?.Invoke(true);
		}
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Console.WriteLine("Social.ReportScore: " + board + " " + score);
			callback?.Invoke(true);
		}
		public static void ShowLeaderboardUI() => Console.WriteLine("Social.ShowLeaderboardUI");
	}
}
