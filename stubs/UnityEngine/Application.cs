// Stand-in for the engine's Application (UnityEngine): an Android device; language and reachability from GAME_LANGUAGE / GAME_NETWORK; OpenURL prints.
using System;

namespace UnityEngine {
	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static SystemLanguage systemLanguage => Setting("GAME_LANGUAGE", SystemLanguage.English);
		public static NetworkReachability internetReachability => Setting("GAME_NETWORK", NetworkReachability.ReachableViaLocalAreaNetwork);
		static T Setting<T>(string name, T fallback) where T : struct, Enum =>
			Enum.TryParse(Environment.GetEnvironmentVariable(name), true, out T v) && Enum.IsDefined(v) ? v : fallback;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}
}
