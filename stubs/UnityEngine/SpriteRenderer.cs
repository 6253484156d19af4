// Stand-in for the engine's SpriteRenderer (UnityEngine): a sprite and a tint.
namespace UnityEngine {
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}
}
