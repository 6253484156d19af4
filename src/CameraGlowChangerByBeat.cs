/*
 * Sets the camera's FastBloom intensity to 0.25 on each SoundAnalyzer tick. Every frame, it eases
 * the intensity back toward 0 by a tenth of the remaining gap.
 */
using UnityEngine;

public class CameraGlowChangerByBeat : MonoBehaviour {
	
	FastBloom fastBloom;
	
	public CameraGlowChangerByBeat () {
	}
	
	void OnEnable() {
		SoundAnalyzer.TimeTick += TimeTickAction;
	}
	
	void OnDisable() {
		SoundAnalyzer.TimeTick -= TimeTickAction;
	}
	
	void Start () {
		fastBloom = GetComponent<FastBloom> ();
	}
	
	void Update () {
		fastBloom.intensity = Mathf.Lerp (fastBloom.intensity, 0f, 0.1f);
	}
	
	void TimeTickAction(){
		fastBloom.intensity = 0.25f;
	}
}
