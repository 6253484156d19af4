/*
 * Runs an endless iTween ping-pong scale loop started in Awake, bouncing the object's local scale
 * between its Awake size and 1.01 times it, e.g. (2,2,2) to (2.02,2.02,2.02), each leg taking 0.41
 * s.
 */
using UnityEngine;
using System.Collections;

public class PulseTween : MonoBehaviour {
    float tweenTime = 0.41f;
    void Awake()
    {
        // scale up uzerinde bounce
        Hashtable hashtable = new Hashtable();
        hashtable.Add("looptype", iTween.LoopType.pingPong);
        hashtable.Add("time", tweenTime);
        hashtable.Add("isLocal", true);
        hashtable.Add("easetype", iTween.EaseType.easeInOutBounce);
        hashtable.Add("scale", transform.localScale * 1.01f);
        iTween.ScaleTo(this.gameObject, hashtable);
    }
}
