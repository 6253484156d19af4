using UnityEngine;
using System.Collections;

/// <summary>
/// Squashes the ball's sprite vertically on a jump and springs it back to its scale.
/// </summary>
public class RubberBall : MonoBehaviour
{
	public static RubberBall instance;

	public Transform ballSprite;

	public enum ScaleDownType
	{
		Vertical
	}

	float squashTime = 0.06f;
	float springTime = 0.12f;
	Vector3 originalScale;

	void Awake ()
	{
		instance = this;
		originalScale = ballSprite.localScale;
	}

	public static void rubberEffectStart (Vector3 velocity, ScaleDownType type)
	{
		instance.StartCoroutine(instance._RubberEffect(velocity));
	}

	IEnumerator _RubberEffect (Vector3 velocity)
	{
		// A faster ball squashes more: a speed of 4 takes a quarter off the squashed axis.
		float squash = Mathf.Clamp(velocity.magnitude * 0.0625f, 0f, 0.4f);

		Vector3 squashedScale = new Vector3(originalScale.x * (1 + squash), originalScale.y * (1 - squash), originalScale.z);

		TweenScale.Begin(ballSprite.gameObject, squashTime, squashedScale);
		yield return new WaitForSeconds(squashTime);
		TweenScale.Begin(ballSprite.gameObject, springTime, originalScale);
	}
}
