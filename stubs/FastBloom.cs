// Stand-in for the FastBloom camera image effect: holds the glow intensity (nothing is drawn).
using UnityEngine;

public class FastBloom : MonoBehaviour
{
    public float intensity;
}
