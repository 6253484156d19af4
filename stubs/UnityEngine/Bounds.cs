// Stand-in for the engine's Bounds (UnityEngine): an axis-aligned box; the scripts read its size.
namespace UnityEngine {
	public struct Bounds {
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.size = size; }
	}
}
