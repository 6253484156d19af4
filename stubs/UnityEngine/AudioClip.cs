// Stand-in for the engine's AudioClip (UnityEngine): a named sound (no samples).
namespace UnityEngine {
	public class AudioClip : Object {
	}
}
