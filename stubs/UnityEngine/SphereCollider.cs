// Stand-in for the engine's SphereCollider (UnityEngine): a sphere of world radius around transform.position + center.
namespace UnityEngine {
	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public Vector3 center;
		internal override Vector3 Middle => transform.position + center;
		internal override float Round => radius;
	}
}
