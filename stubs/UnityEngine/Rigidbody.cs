// Stand-in for the engine's Rigidbody (UnityEngine): a body of mass 1 moved by its velocity each fixed step, no gravity;
// a kinematic one is moved by its scripts alone and never pushed back by the colliders it runs into.
namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 position => transform.position;
		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
		public void AddTorque(Vector3 torque) { }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			var d = position - explosionPosition;
			if (d.magnitude <= explosionRadius) AddForce(d.normalized * explosionForce);
		}
	}
}
