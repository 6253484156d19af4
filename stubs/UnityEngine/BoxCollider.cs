// Stand-in for the engine's BoxCollider (UnityEngine): an axis-aligned box of world size around transform.position.
namespace UnityEngine {
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		internal override Vector3 Half => size * 0.5f;
	}
}
