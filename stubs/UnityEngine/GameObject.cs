// Stand-in for the engine's GameObject (UnityEngine): components, tags, activation through the hierarchy, Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool prefab, self = true, dying;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			Attach(transform = new Transform());
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => self && !dying && !dead && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) {
			if (self == value) return;
			self = value;
			Engine.SyncTree(this);
		}

		internal void Attach(Component c) { c.gameObject = this; comps.Add(c); }
		public T AddComponent<T>() where T : Component {
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			(c as MonoBehaviour)?.Sync();
			return c;
		}
		public T GetComponent<T>() {
			foreach (var c in comps) if (c is T t) return t;
			return default;
		}
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public static GameObject Find(string name) => Engine.Active().Find(g => g.name == name);
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().FindAll(g => g.tag == tag).ToArray();
	}
}
