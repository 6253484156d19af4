// Stand-in for the engine's SystemLanguage (UnityEngine): the languages the game tells apart.
namespace UnityEngine {
	public enum SystemLanguage { English, Turkish }
}
