// Stand-in for the engine's WWW (UnityEngine): a real HTTP GET in the background, with a short timeout.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		volatile bool done;
		public bool isDone => done;

		public WWW(string url) {
			Console.WriteLine("WWW GET: " + url);
			Task.Run(async () => {
				try { await http.GetStringAsync(url); } catch (Exception) { }
				done = true;
			});
		}
	}
}
