/*
 * Animates a menu button into place each time it is enabled. It starts at 0.8 scale, shifted 0.2
 * world units left or right, and after 0.1 seconds tweens back to its stored local position and
 * unit scale.
 */
using UnityEngine;
using System.Collections;

public class MenuAnchorButtonsTween : MonoBehaviour 
{
	public bool isTweenLeftToRight;
	
	public int index;
	public int offset; 
	
	Vector3 originalPos;
	Vector3 originalScale = Vector3.one;


	void Awake () 
	{
        originalPos = transform.localPosition;
	}

	void OnEnable()
	{
		
		transform.localPosition = originalPos;
		transform.localScale = 0.8f * Vector3.one;
		
		if (isTweenLeftToRight)
			transform.position -= new Vector3(0.2f,0,0);
		else
			transform.position += new Vector3(0.2f,0,0);
		
		StartCoroutine(tweenIcons());
	}

    IEnumerator tweenIcons()
    {
        yield return new WaitForSeconds(0.1f);

		// Duration grows with index, so higher-indexed buttons arrive later: index 3 takes 0.15 s,
		// and index 0 has zero duration.
		TweenScale.Begin(gameObject, index *0.05f, originalScale);
		TweenPosition.Begin(gameObject, index *0.05f, originalPos);
		
    }
	
	void OnDisable()
	{
		// Putting the button back here leaves it at rest even when it is disabled mid-tween.
		transform.localPosition = originalPos;
	}
}
