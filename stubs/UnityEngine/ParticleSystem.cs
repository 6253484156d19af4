// Stand-in for the engine's ParticleSystem (UnityEngine): keeps its time; no particles.
namespace UnityEngine {
	public class ParticleSystem : Component {
		public float time;
		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}
}
