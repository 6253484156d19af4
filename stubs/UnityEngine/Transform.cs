// Stand-in for the engine's Transform (UnityEngine): translation-only hierarchy (world = parent + local), scale, one rotation.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// World rotation is the local one here and ignores parents, unlike Unity, where it
		/// combines the rotations of the parent chain.
		/// </summary>
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Vector3 position {
			get => up is null ? localPosition : up.position + localPosition;
			set => localPosition = up is null ? value : value - up.position;
		}
		public Transform parent {
			get => up;
			set {
				var p = position;
				Link(value);
				position = p;
				Engine.SyncTree(gameObject);
			}
		}
		internal void Link(Transform p) {
			up?.children.Remove(this);
			up = p;
			p?.children.Add(this);
		}
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
