// Stand-in for the engine's Behaviour (UnityEngine): the base of the scripts (the scripts never disable one).
namespace UnityEngine {
	public class Behaviour : Component {
	}
}
