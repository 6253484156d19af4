// Stand-in for the engine's SphereCollider (UnityEngine): a sphere of world radius around transform.position.
namespace UnityEngine {
	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override float Round => radius;
	}
}
