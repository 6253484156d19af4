// Stand-in for the engine's TrailRenderer (UnityEngine): the ball's trail, nothing drawn.
namespace UnityEngine {
	public class TrailRenderer : Renderer {
	}
}
