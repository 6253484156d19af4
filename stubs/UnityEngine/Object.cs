// Stand-in for the engine's Object (UnityEngine): names, cloning, destruction and a destroyed object comparing equal to null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string _name;
		internal bool dead;
		public virtual string name { get => _name; set => _name = value; }

		static bool IsNull(Object o) => o is null || o.dead;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => Spawn(original, null, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Spawn(original, position, rotation);

		static GameObject Spawn(Object original, Vector3? position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// Only a GameObject can be cloned here, and passing a Component throws
			// InvalidCastException. Unity instead clones that component's GameObject and returns
			// the copied component.
			var src = (GameObject)original;
			var clone = Copy(src, null, map);
			clone.name = src.name + "(Clone)";
			if (position is Vector3 p) { clone.transform.position = p; clone.transform.rotation = rotation; }
			foreach (var (o, n) in map.Where(p => p.Key is Component && p.Key is not Transform).ToList())
				for (var t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(Object).Assembly)) f.SetValue(n, Remap(f.GetValue(o), map));
			foreach (var g in map.Values.OfType<GameObject>()) g.prefab = false;
			Engine.SyncTree(clone);
			return clone;
		}

		// Builds the copy held back from messages (prefab) until every field is set.
		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map) {
			var n = new GameObject(o.name) { prefab = true, tag = o.tag, layer = o.layer, self = o.self };
			map[o] = n;
			map[o.transform] = n.transform;
			n.transform.Link(parent);
			n.transform.localPosition = parent is null ? o.transform.position : o.transform.localPosition;
			n.transform.localRotation = o.transform.localRotation;
			n.transform.localScale = o.transform.localScale;
			foreach (var c in o.comps.Where(c => c is not Transform)) {
				var k = (Component)Activator.CreateInstance(c.GetType(), true);
				n.Attach(k);
				map[c] = k;
			}
			foreach (var ch in o.transform.children) Copy(ch.gameObject, n.transform, map);
			return n;
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is not Array a) return v;
			var r = (Array)a.Clone();
			if (a.Rank == 1) for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
			return r;
		}

		public static void Destroy(Object obj, float t = 0) {
			// Only a live GameObject is queued, so destroying a component does nothing here,
			// unlike Unity, which removes that component.
			if (obj is GameObject g && g) Engine.doomed.Add((g, Engine.clock + t));
		}

		public static Object FindObjectOfType(Type type) =>
			Engine.Active().SelectMany(g => g.comps).FirstOrDefault(type.IsInstanceOfType);
	}
}
