// Stand-in for the engine's Collision (UnityEngine): the other object of a contact.
namespace UnityEngine {
	public class Collision {
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		internal Collision(Collider other) { gameObject = other.gameObject; }
	}
}
