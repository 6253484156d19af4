// Stand-in for the engine's FFTWindow (UnityEngine): the spectrum window the sound analyser names.
namespace UnityEngine {
	public enum FFTWindow { BlackmanHarris }
}
