// Stand-in for the engine's player loop (UnityEngine): the driver that the host and the tests call, and the message dispatch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> cos = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour mb, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(GameObject go, double due)> doomed = new List<(GameObject, double)>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loaded, tap;
		static bool tapNext;
		internal static double clock;
		internal static int frame;

		internal static bool Due(double t) => clock + 1e-4 >= t;
		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.prefab);
		internal static List<GameObject> Active() => objects.FindAll(g => !g.prefab && g.activeInHierarchy);
		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		static IEnumerable<MonoBehaviour> Scripts(GameObject g) => g.comps.OfType<MonoBehaviour>().ToList();

		public static IEnumerable<GameObject> Objects => Live().ToList();

		public static void Reset() {
			foreach (var g in Live().ToList()) Kill(g);
			objects.Clear(); starts.Clear(); cos.Clear(); invokes.Clear(); doomed.Clear(); resources.Clear();
			Physics.contacts.Clear();
			Physics.ignored.Clear();
			Resources.Forget();
			PlayerPrefs.prefs = null;
			loaded = tap = tapNext = false;
			clock = frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.acceleration = Vector3.zero;
		}

		public static void Load() {
			loaded = true;
			foreach (var g in Live().ToList()) foreach (var m in Scripts(g)) m.Sync();
		}

		public static void Frame() {
			frame++;
			tap = tapNext;
			tapNext = false;
			// Each frame advances a fixed 0.02 s scaled by timeScale, so 50 frames make one scaled
			// second. Unity takes deltaTime from real frame time instead.
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0) {
				// FixedUpdate runs once per frame whenever timeScale is above zero. Unity runs it
				// per fixed step, so at timeScale 0.5 it would run only every other 0.02 s frame.
				Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
				RunStarts();
			}
			Each("Update");
			foreach (var c in cos.ToList()) if (c.Ready) c.Step();
			cos.RemoveAll(c => c.done);
			foreach (var i in invokes.Where(i => Due(i.due)).OrderBy(i => i.due).ToList())
				if (invokes.Remove(i)) Call(i.mb, i.name);
			for (var d = doomed.Where(d => Due(d.due)).ToList(); d.Count > 0; d = doomed.Where(d => Due(d.due)).ToList())
				foreach (var x in d) { doomed.Remove(x); Kill(x.go); }
			tap = false;
		}

		public static void Run(float seconds) {
			for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--) Frame();
		}

		public static void MakePrefab(GameObject go) {
			go.transform.Link(null);
			foreach (var g in Tree(go)) { g.prefab = true; objects.Remove(g); }
		}

		public static void RegisterResource(string path, Object asset) => resources[path] = asset;
		public static void Tap() => tapNext = true;
		public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);
		public static void Send(GameObject go, string message) { foreach (var m in Scripts(go)) Call(m, message); }

		public static void Quit() {
			foreach (var g in Live().ToList()) foreach (var m in Scripts(g)) Call(m, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		static void RunStarts() {
			while (starts.Count > 0) {
				var batch = starts.ToList();
				starts.Clear();
				foreach (var m in batch) {
					m.queued = false;
					if (m.isOn && !m.started && !m.dead) { m.started = true; Call(m, "Start"); }
				}
			}
		}

		static void Each(string message) {
			foreach (var g in Active())
				for (int i = 0; i < g.comps.Count; i++)
					if (g.comps[i] is MonoBehaviour m && m.isOn && m.started) Call(m, message);
		}

		internal static void SyncTree(GameObject g) {
			foreach (var m in Scripts(g)) m.Sync();
			foreach (var c in g.transform.children.ToList()) SyncTree(c.gameObject);
		}

		// Destruction: OnDisable (and coroutines stopped) through the tree, then OnDestroy, then the objects are gone.
		static void Kill(GameObject go) {
			if (go.dead) return;
			go.dying = true;
			SyncTree(go);
			var tree = Tree(go).ToList();
			foreach (var g in tree) foreach (var m in Scripts(g)) if (m.awoken) Call(m, "OnDestroy");
			foreach (var g in tree) {
				g.dead = true;
				g.comps.ForEach(c => c.dead = true);
				objects.Remove(g);
			}
			go.transform.Link(null);
		}

		internal static MethodInfo Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out var found)) return found;
			MethodInfo m = null;
			for (var t = type; m is null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		// Calls a message on one script; an exception is printed, as the engine logs it, and the loop goes on.
		internal static void Call(MonoBehaviour mb, string name, object arg = null) {
			var m = Method(mb.GetType(), name);
			if (m is null || mb.dead) return;
			try {
				m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, arg is null || m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			} catch (Exception e) {
				Report(e, mb, name);
			}
		}

		internal static void Report(Exception e, MonoBehaviour mb, string method) =>
			Console.WriteLine("ERROR: " + e.GetType().Name + ": " + e.Message + " at " + mb.GetType().Name + "." + method);
	}
}
