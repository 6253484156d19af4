// Stand-in for the engine's BoxCollider (UnityEngine): an axis-aligned box of world size around transform.position + center.
namespace UnityEngine {
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal override Vector3 Middle => transform.position + center;
		internal override Vector3 Half => size * 0.5f;
	}
}
