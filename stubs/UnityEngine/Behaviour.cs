// Stand-in for the engine's Behaviour (UnityEngine): a component that can be enabled and disabled.
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool on = true;
		public bool enabled {
			get => on;
			set { on = value; (this as MonoBehaviour)?.Sync(); }
		}
	}
}
