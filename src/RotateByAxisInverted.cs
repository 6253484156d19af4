/*
 * Each frame, sets z rotation directly from sideways device tilt, centred on 180 degrees and with
 * no smoothing.
 */
using UnityEngine;

public class RotateByAxisInverted : MonoBehaviour
{

    const float anglePerSlice = 5;
    private float angle;

    void Start()
    {
    }

    void Update()
    {
        // Full tilt spans 90 to 270 degrees.
        angle = 180 + Input.acceleration.x * 90;
     
        // An acceleration of 0.5 gives 225 degrees; readings are not clamped, so values beyond ±1
        // go outside that range.
        gameObject.transform.localRotation = Quaternion.Euler(0,0,angle);

    }


}
