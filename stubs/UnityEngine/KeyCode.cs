// Stand-in for the engine's KeyCode (UnityEngine): the key the scripts read.
namespace UnityEngine {
	public enum KeyCode { Space }
}
