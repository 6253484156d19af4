// Stand-in for the engine's ParticleSystem (UnityEngine): keeps whether it plays and its time; no particles.
namespace UnityEngine {
	public class ParticleSystem : Component {
		internal bool playing;
		public float time;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		public void Clear() { }
	}
}
