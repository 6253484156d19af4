// Stand-in for the engine's NetworkReachability (UnityEngine).
namespace UnityEngine {
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
}
