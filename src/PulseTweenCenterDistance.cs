/*
 * Declares only an empty Awake, so it adds no behaviour to its object.
 */
using UnityEngine;

public class PulseTweenCenterDistance : MonoBehaviour {
    void Awake() {
        
    }
}
