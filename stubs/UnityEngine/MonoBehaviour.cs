// Stand-in for the engine's MonoBehaviour (UnityEngine): message state, coroutines and Invoke timers.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, isOn, started, queued;

		// Brings the messages in line with the object's state: Awake once when first active, OnEnable/OnDisable on each change.
		internal void Sync() {
			var g = gameObject;
			if (!Engine.loaded || g is null || g.prefab || dead) return;
			if (!g.activeInHierarchy) Engine.cos.ForEach(c => c.done |= c.owner == this);
			else if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
			bool now = awoken && g.activeInHierarchy;
			if (now == isOn) return;
			isOn = now;
			if (!now) { Engine.Call(this, "OnDisable"); return; }
			Engine.Call(this, "OnEnable");
			if (!started && !queued) { queued = true; Engine.starts.Add(this); }
		}

		public Coroutine StartCoroutine(IEnumerator routine) => Run(routine, null);
		public Coroutine StartCoroutine(string methodName, object value = null) =>
			Run((IEnumerator)Engine.Method(GetType(), methodName)?.Invoke(this, value is null ? null : new[] { value }), methodName);
		Coroutine Run(IEnumerator routine, string methodName) {
			if (routine is null) return null;
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine, methodName);
			Engine.cos.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(string methodName) => Engine.cos.ForEach(c => c.done |= c.owner == this && c.name == methodName);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.mb == this);
	}
}
