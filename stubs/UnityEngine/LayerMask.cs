// Stand-in for the engine's LayerMask (UnityEngine): only declared by the scripts, never read.
namespace UnityEngine {
	public struct LayerMask {
	}
}
