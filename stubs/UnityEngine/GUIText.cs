// Stand-in for the engine's GUIText (UnityEngine): a text on screen.
namespace UnityEngine {
	public class GUIText : Behaviour {
		public string text;
	}
}
