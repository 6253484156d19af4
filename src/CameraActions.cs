/*
 * Shakes the camera around the position and rotation it had at Start. Static calls go to the
 * single instance stored in Awake. The on/off setting is read from CryptoPlayerPrefsX at Awake;
 * ChangeShakeState writes it back and sends an event through FlurryHandler. Each shake runs a
 * coroutine that jitters the transform while the intensity decays, then restores the original
 * pose.
 */
using UnityEngine;
using System.Collections;

public class CameraActions : MonoBehaviour {
	
	private static CameraActions instance;
	
	private bool shouldShake;
	private float shake_decay;
	private float shake_intensity;
	private Vector3 originalPosition;
	private Quaternion originalRotation;
	private Quaternion rotationIntensity;
	
	private string shouldShakeString = "ShouldShake";
	
	public CameraActions () {
	}
	
	private void Awake(){
		instance = this;
		
		shouldShake = CryptoPlayerPrefsX.GetBool (shouldShakeString, true);
	}
	
	void Start () {
		originalPosition = transform.position;
		originalRotation = transform.rotation;
		
		rotationIntensity = new Quaternion (shake_intensity * 0.005f, shake_intensity * 0.005f, shake_intensity * 0.005f, shake_intensity * 0.005f);
	}
	
	public static void CameraShake(){
		instance._CameraShake (0.025f);
	}
	
	public static void CameraShake(float intensity){
		instance._CameraShake (intensity);
	}
	
	private void _CameraShake(float intensity = 0.025f){
		if (shouldShake) {
			shake_intensity = intensity;
			// Decay is one fiftieth of the starting value, so the loop runs about fifty steps. For
			// example, the default 0.025 drops by 0.0005 on each 0.01s wait.
			shake_decay = shake_intensity / 50;
			
			// Stopping first restarts an ongoing shake rather than running two coroutines on the
			// same transform at once.
			StopCoroutine ("CameraShakeStart");
			StartCoroutine ("CameraShakeStart");
		}
	}
	
	private IEnumerator CameraShakeStart () {
		Vector3 pos = originalPosition;
		Quaternion rot = originalRotation;
		
		while(shake_intensity >= 0.0f){
			pos = originalPosition + Random.insideUnitSphere * shake_intensity;
			// z is set to 0 outright, not to the original z.
			pos.z = 0.0f;
			
			rot = Random.rotation * rotationIntensity;
			
			transform.position = pos;
			transform.rotation = rot;
			
			shake_intensity -= shake_decay;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		transform.position = originalPosition;
		transform.rotation = originalRotation;
	}

	public static void ChangeShakeState(bool enabled){
		instance._ChangeShakeState (enabled);
	}
	
	private void _ChangeShakeState(bool enabled){
		shouldShake = enabled;
		if (enabled) {
			CryptoPlayerPrefsX.SetBool(shouldShakeString, true);
			FlurryHandler.SendEvent ("Background Shake Enabled", false);
		} else {
			CryptoPlayerPrefsX.SetBool(shouldShakeString, false);
			FlurryHandler.SendEvent ("Background Shake Disabled", false);
		}
	}
}
