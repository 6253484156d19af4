/*
 * Shrinks a level thumbnail to nothing and grows it back, using the scale and position recorded in
 * Awake as the targets.
 */
using UnityEngine;

public class LevelSelectionImagesTween : MonoBehaviour
{
    private Vector3 originalScale;
    private Vector3 originalPos;

    private void Awake()
    {
        originalScale = transform.localScale;
        originalPos = transform.position;
    }

    private void OnEnable()
    {
        transform.position = Vector3.zero;
        TweenImage();
    }

    public void TweenImage()
    {
        TweenScale.Begin(gameObject, 0.12f, originalScale);
        TweenPosition.Begin(gameObject, 0.12f, originalPos*300);
    }

    public void TweenImageReverse()
    {
        TweenScale.Begin(gameObject, 0.12f, Vector3.zero);
        TweenPosition.Begin(gameObject, 0.12f, Vector3.zero);
        // The grow-back starts at 0.14 s, just after the 0.12 s shrink. GameLevelSelect swaps the
        // sprite at 0.12 s, so the new image appears while the thumbnail is collapsed.
        Invoke("TweenImage", 0.14f);
    }
}
