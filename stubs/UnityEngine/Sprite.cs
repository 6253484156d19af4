// Stand-in for the engine's Sprite (UnityEngine): a named image (no pixels).
namespace UnityEngine {
	public class Sprite : Object {
	}
}
