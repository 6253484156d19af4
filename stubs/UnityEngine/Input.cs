// Stand-in for the engine's Input (UnityEngine): one touch / Space for the frame after Engine.Tap, the tilt from Engine.Tilt.
namespace UnityEngine {
	public static class Input {
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount => Engine.tap ? 1 : 0;
		public static bool GetKeyDown(KeyCode key) => Engine.tap && key == KeyCode.Space;
	}
}
