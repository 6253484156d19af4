// Stand-in for the engine's Renderer (UnityEngine): reading material gives this renderer its own copy, as the engine does.
namespace UnityEngine {
	public class Renderer : Component {
		Material mat;
		public int sortingOrder;
		public Material material {
			get {
				if (mat && mat.owner != this) mat = new Material(mat) { owner = this };
				return mat;
			}
			set => mat = value;
		}
	}
}
