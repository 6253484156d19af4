// Stand-in for the engine's Collider (UnityEngine): world bounds (transform scale ignored) and the trigger flag.
namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		internal virtual Vector3 Middle => transform.position;
		internal virtual Vector3 Half => Vector3.zero;
		internal virtual float Round => 0;
		public Bounds bounds => new Bounds(Middle, (Half + Vector3.one * Round) * 2);
	}
}
