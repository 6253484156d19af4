/*
 * Each frame, tweens the object's z rotation over 0.2 seconds toward an angle set by the device's
 * sideways tilt.
 */
using UnityEngine;

public class RotateByAxis : MonoBehaviour
{
    float angle;

	Vector3 objectRotation = Vector3.zero;
	
	void Update () 
	{
        objectRotation = Vector3.zero;

        objectRotation.z = Input.acceleration.x;

        // Only z is set, so this clamps x acceleration to ±1; a reading of 1.5 becomes 1, which
        // gives 90 degrees.
        if (objectRotation.sqrMagnitude > 1)
        {
            objectRotation.Normalize();
        }

        objectRotation.z *= 90;
        TweenRotation.Begin(gameObject, 0.2f, Quaternion.Euler(objectRotation));
     }
}
