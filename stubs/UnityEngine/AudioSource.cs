// Stand-in for the engine's AudioSource (UnityEngine): keeps its state and reports one-shots; no sound device.
using System;

namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = clip;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) {
			if (!mute) Console.WriteLine("PlayOneShot: " + clip?.name);
		}
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples);
	}
}
