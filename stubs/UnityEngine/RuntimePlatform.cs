// Stand-in for the engine's RuntimePlatform (UnityEngine): the platform the game tells apart.
namespace UnityEngine {
	public enum RuntimePlatform { Android }
}
