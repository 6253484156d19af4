// Stand-in for the engine's Coroutine and WaitForSeconds (UnityEngine): a stepped iterator waiting a frame, scaled seconds or a WWW.
using System;
using System.Collections;

namespace UnityEngine {
	public class Coroutine {
		internal readonly MonoBehaviour owner;
		internal readonly string name;
		readonly IEnumerator routine;
		internal bool done;
		int frame;
		double until;
		WWW www;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			this.owner = owner;
			this.routine = routine;
			this.name = name;
		}

		internal bool Ready => !done && frame < Engine.frame && Engine.Due(until) && (www is null || www.isDone);

		internal void Step() {
			try {
				if (!routine.MoveNext()) { done = true; return; }
			} catch (Exception e) {
				done = true;
				var n = routine.GetType().Name;
				Engine.Report(e, owner, name ?? (n.StartsWith("<") ? n.Substring(1, n.IndexOf('>') - 1) : n));
				return;
			}
			frame = Engine.frame;
			// Yielding another Coroutine only waits one frame here, unlike Unity, which waits
			// until that coroutine finishes.
			until = routine.Current is WaitForSeconds w ? Engine.clock + w.seconds : 0;
			www = routine.Current as WWW;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
