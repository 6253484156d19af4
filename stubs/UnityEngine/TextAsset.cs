// Stand-in for the engine's TextAsset (UnityEngine): a text file from Resources.
namespace UnityEngine {
	public class TextAsset : Object {
		public string text { get; internal set; }
	}
}
