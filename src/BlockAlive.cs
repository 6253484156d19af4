/*
 * Makes a block pulse while it is enabled: a coroutine repeatedly tweens the object's scale
 * slightly above, then slightly below, a fixed base scale, with random pauses between pulses. The
 * loop runs only while isActive holds, which is set from the device-grade check on enable and
 * cleared on disable, so low-grade devices get no pulsing.
 */
using UnityEngine;
using System.Collections;

public class BlockAlive : MonoBehaviour {
    bool isActive;

    Vector3 originalScale = new Vector3(0.078f, 0.078f, 0.078f);
    Vector3 scaleFactor;

    float tweenTime = 0.2f;
    GameObject gameObjectCurrent;

    void Start () {
        isActive = !BlocksManager.IsDeviceLowGrade();
        gameObjectCurrent = this.gameObject;
        scaleFactor = new Vector3(0.007f, 0.007f, 0.007f);

    }

    void OnEnable()
    {
        isActive = !BlocksManager.IsDeviceLowGrade();
        // On the first activation OnEnable runs before Start, but the coroutine waits before
        // touching gameObjectCurrent and scaleFactor, which gives Start time to set them.
        StartCoroutine("blockMovements");
    }

    void OnDisable()
    {
        isActive = false;
        // Stopping by name works because the coroutine was started by the same name.
        StopCoroutine("blockMovements");
    }



    IEnumerator blockMovements()
    {
        while (isActive)
        {

            yield return new WaitForSeconds(Random.Range(0.2f, 0.4f));

            // Example: 0.078 + 0.007 grows the block to 0.085, and the next tween shrinks it to
            // 0.071. One full cycle takes 1.0 to 1.6 seconds.
            TweenScale.Begin(gameObjectCurrent, tweenTime, originalScale + scaleFactor);

            yield return new WaitForSeconds(tweenTime);

            TweenScale.Begin(gameObjectCurrent, tweenTime, originalScale - scaleFactor);

            yield return new WaitForSeconds(tweenTime);

            yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));
        }
    }

    

}
