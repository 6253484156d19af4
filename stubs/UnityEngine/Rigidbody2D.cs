// Stand-in for the engine's Rigidbody2D (UnityEngine): moves its object in x/y by its velocity each fixed step.
namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector3 velocity;
	}
}
