// Stand-in for the engine's Time (UnityEngine): scaled game time advanced by the Engine driver.
namespace UnityEngine {
	public static class Time {
		public static float time => (float)Engine.clock;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime => Engine.FrameTime;
		public static float timeScale { get; set; } = 1;
	}
}
