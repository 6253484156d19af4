using UnityEngine;
using System.Collections;

/// <summary>
/// The player's ball: runs along the four border platforms, jumps toward the centre on a tap,
/// breaks the block it hits and turns back to its border, and takes the ball bonuses.
/// </summary>
public class PlayerBehaviour : MonoBehaviour
{
	public static PlayerBehaviour instance;

	public GameObject topPlatform;
	public GameObject bottomPlatform;
	public GameObject leftPlatform;
	public GameObject rightPlatform;

	public GameObject[] referancePoints;
	public TrailRenderer ballTrail;
	public GameObject fireballEffect;
	public GameObject bonusTimeEffect;

	public enum BorderType
	{
		Right,
		Top,
		Left,
		Bottom,
		NaN
	}

	public enum State
	{
		TouchedGround,
		TouchedPlatform,
		Jumped,
		NaN
	}

	public enum GameState
	{
		Play,
		Pause
	}

	public State playerState = State.NaN;
	GameState gameState;

	BorderType borderLastTouched = BorderType.NaN;
	float borderLastTouchTreshold = 0.5f;
	float borderLastTouchedTime;

	public float timeForJump = 2;
	float jumpTimeLeft;

	// Bonus speed factor over the chosen ball's speeds.
	float speedMultiplier = 1;

	Vector3 velocityVector;
	Vector3[] platformPosition = new Vector3[4];

	bool hasCollidedWithBlock;
	bool returned;
	bool isInitializingLevel;
	bool isFireballActive;

	// The chosen ball's scale and radius, kept while a scale bonus is on.
	bool isScaled;
	Vector3 originalScale;
	float originalRadius;

	Transform transformCurrent;
	Rigidbody rigidbodyCurrent;
	SphereCollider sphereCollider;

	float jumpStartLoc;

	void Awake ()
	{
		instance = this;

		rigidbodyCurrent = gameObject.rigidbody;
		transformCurrent = gameObject.transform;
		sphereCollider = GetComponent<SphereCollider>();

		_FindPlatformPositions();
	}

	void OnEnable()
	{
		// Each time the game opens the ball drops from the centre to the bottom border and runs
		// on from there; BallCustomizationApplier sets the chosen ball's scale again.
		gameState = GameState.Play;
		playerState = State.NaN;
		borderLastTouched = BorderType.NaN;
		isScaled = false;
		isFireballActive = false;
		fireballEffect.SetActive(false);
		transformCurrent.position = new Vector3(0, 0, transformCurrent.position.z);
		velocityVector = new Vector3(0, -BallCustomizationApplier.GetSpeedOnBorder() * speedMultiplier, 0);
		_ApplyAccerelationForce();
	}

	void FixedUpdate ()
	{
		if (gameState == GameState.Pause)
			return;

		if (jumpTimeLeft <= 0)
			_CheckForBorderCollisions();
		else
			jumpTimeLeft -= Time.deltaTime;

		if (playerState == State.Jumped)
			_CheckForPlayerPositionMiddle();

		if(Input.GetKeyDown(KeyCode.Space) || Input.touchCount == 1)
			if(playerState == State.TouchedGround && !isInitializingLevel && GameStateManager.GetGameState() == GameStateManager.State.playing)
			{
				jumpTimeLeft = timeForJump;
				Jump();
			}
	}

	void _CheckForBorderCollisions()
	{
		for(int i = 0; i < 8; i = i + 2)
		{
			Vector3 pos = referancePoints[i].transform.position;

			if(pos.x > 0)
			{
				if(pos.x >=  platformPosition[0].x - rightPlatform.collider.bounds.size.x && _CanTurnTo(BorderType.Right))
				{
					_UpdateGravityOnCornerCases(rightPlatform);
					break;
				}
			}

			if(pos.y > 0)
			{
				if(pos.y >=  platformPosition[1].y - topPlatform.collider.bounds.size.y && _CanTurnTo(BorderType.Top))
				{
					_UpdateGravityOnCornerCases(topPlatform);
					break;
				}
			}

			if(pos.x < 0)
			{
				if(pos.x <=  platformPosition[2].x + leftPlatform.collider.bounds.size.x && _CanTurnTo(BorderType.Left))
				{
					_UpdateGravityOnCornerCases(leftPlatform);
					break;
				}
			}

			if(pos.y < 0)
			{
				if(pos.y <=  platformPosition[3].y + bottomPlatform.collider.bounds.size.y && _CanTurnTo(BorderType.Bottom))
				{
					_UpdateGravityOnCornerCases(bottomPlatform);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Right after a corner the ball still reaches into the zone of the border it left, so that
	/// border is not taken again until the corner threshold has passed.
	/// </summary>
	bool _CanTurnTo(BorderType border)
	{
		if(border == borderLastTouched)
			return false;
		if(borderLastTouched != BorderType.NaN && (int)border == ((int)borderLastTouched + 3) % 4)
			return _CheckCornerTimeTreshold();
		return true;
	}

	void OnCollisionEnter (Collision c)
	{
		TextureRotator.SetOffsetAngleZ(0f);

		if(c.transform.CompareTag("Platform"))
		{
			returned = true;

			if(borderLastTouched == BorderType.Bottom && c.gameObject == leftPlatform)
			{
				if(_CheckCornerTimeTreshold())
					_UpdateGravityOnCornerCases(leftPlatform);
			}
			else if(borderLastTouched == BorderType.Right && c.gameObject == bottomPlatform)
			{
				if(_CheckCornerTimeTreshold())
					_UpdateGravityOnCornerCases(bottomPlatform);
			}
			else if(borderLastTouched == BorderType.Top && c.gameObject == rightPlatform)
			{
				if(_CheckCornerTimeTreshold())
					_UpdateGravityOnCornerCases(rightPlatform);
			}
			else if(borderLastTouched == BorderType.Left && c.gameObject == topPlatform)
			{
				if(_CheckCornerTimeTreshold())
					_UpdateGravityOnCornerCases(topPlatform);
			}
			else
				_UpdateGravityOnCornerCases(c.gameObject);

			borderLastTouchedTime = Time.time;
		}
		// Nothing is broken while a level is being set up. After a hit the ball heads back and
		// breaks nothing more on this jump, unless it is a fireball, which breaks on through.
		else if(c.gameObject.name == "Block(Clone)" && !isInitializingLevel && !hasCollidedWithBlock)
		{
			c.gameObject.GetComponent<BlockScript>().OnBreak(transformCurrent.position, true);
			BlocksManager.ShakeBlocks(c.gameObject, 4);
			CameraActions.CameraShake();

			if(!isFireballActive)
			{
				hasCollidedWithBlock = true;
				_ApplyRadialForce(BallCustomizationApplier.GetSpeedOnJump() * speedMultiplier);
			}
		}
		else if(c.transform.CompareTag("Bonus") && !isInitializingLevel)
		{
			c.gameObject.GetComponent<BonusBlock>().OnBreak();
		}
	}

	bool _CheckCornerTimeTreshold()
	{
		return Time.time >= borderLastTouchedTime + borderLastTouchTreshold;
	}

	void _UpdateGravityOnCornerCases(GameObject g)
	{
		playerState = State.TouchedGround;
		borderLastTouchedTime = Time.time;

		float velocityOnBorder = BallCustomizationApplier.GetSpeedOnBorder() * speedMultiplier;

		// Travel is anticlockwise, as the mini balls run.
		if(g == bottomPlatform)
		{
			velocityVector = new Vector3(velocityOnBorder, 0, 0);
			borderLastTouched = BorderType.Bottom;
		}
		else if(g == rightPlatform)
		{
			velocityVector = new Vector3(0, velocityOnBorder, 0);
			borderLastTouched = BorderType.Right;
		}
		else if(g == topPlatform)
		{
			velocityVector = new Vector3(-velocityOnBorder, 0, 0);
			borderLastTouched = BorderType.Top;
		}
		else if(g == leftPlatform)
		{
			velocityVector = new Vector3(0, -velocityOnBorder, 0);
			borderLastTouched = BorderType.Left;
		}
		else
		{
			borderLastTouched = BorderType.NaN;
		}

		_ApplyAccerelationForce();
	}

	void Jump()
	{
		// Squared distance from the centre, as the mini ball keeps it.
		jumpStartLoc = Mathf.Pow(transformCurrent.position.x, 2) + Mathf.Pow(transformCurrent.position.y, 2);
		TouchHalo.ShowJumpHalo();
		SoundManager.PlayJumpSound();
		playerState = State.Jumped;
		returned = true;
		hasCollidedWithBlock = false;
		_ApplyRadialForce(-BallCustomizationApplier.GetSpeedOnJump() * speedMultiplier);
		RubberBall.rubberEffectStart(velocityVector, RubberBall.ScaleDownType.Vertical);
	}

	/// <summary>
	/// Moves the ball along the line through the centre: a negative speed toward the centre (the
	/// jump), a positive one back out to the border it jumped from.
	/// </summary>
	void _ApplyRadialForce(float speed)
	{
		float angleRadianToCenter = Mathf.Atan2(transformCurrent.position.y, transformCurrent.position.x);

		velocityVector = new Vector3(Mathf.Cos(angleRadianToCenter) * speed, Mathf.Sin(angleRadianToCenter) * speed, 0);

		_ApplyAccerelationForce();
	}

	void _ApplyAccerelationForce()
	{
		// A paused ball stands still and gets its velocity back when play resumes.
		if(gameState == GameState.Play)
			rigidbodyCurrent.velocity = velocityVector;
		else
			rigidbodyCurrent.velocity = Vector3.zero;
	}

	void _CheckForPlayerPositionMiddle()
	{
		Vector3 pos = transformCurrent.position;

		bool isInCentre = (pos.x >= - 0.15f && pos.x <= 0.15f && pos.y >= -0.15f && pos.y <= 0.15f);

		if(!hasCollidedWithBlock && isInCentre && borderLastTouched != BorderType.NaN && returned)
		{
			StartCoroutine(_StopAndReturnBack());
		}
	}

	IEnumerator _StopAndReturnBack()
	{
		Vector3 startSpeed = velocityVector;
		Vector3 targetSpeed = velocityVector * -1;

		float slownessTime = 0;

		returned = false;

		while(slownessTime <= 1)
		{
			if(hasCollidedWithBlock)
			{
				velocityVector = targetSpeed;
				_ApplyAccerelationForce();
				yield break;
			}

			slownessTime += 0.1f;

			velocityVector = new Vector3(Mathf.Lerp(startSpeed.x, targetSpeed.x, slownessTime),
			                             Mathf.Lerp(startSpeed.y, targetSpeed.y, slownessTime), 0);

			_ApplyAccerelationForce();

			yield return new WaitForSeconds(0.005f);
		}
	}

	void _FindPlatformPositions()
	{
		platformPosition[0] = rightPlatform.transform.position;
		platformPosition[1] = topPlatform.transform.position;
		platformPosition[2] = leftPlatform.transform.position;
		platformPosition[3] = bottomPlatform.transform.position;
	}

	public static State getPlayerState ()
	{
		if (instance) {
			return instance.playerState;
		} else {
			return State.NaN;
		}
	}

	public static float getPlayerStartJumpLocation ()
	{
		if (instance) {
			return instance.jumpStartLoc;
		} else {
			return -1;
		}
	}

	public static Vector3 getPlayerPosition ()
	{
		if (instance) {
			return instance.transform.position;
		} else {
			return Vector3.zero;
		}
	}

	public static GameState getGameState ()
	{
		if (instance) {
			return instance.gameState;
		} else {
			return GameState.Pause;
		}
	}

	public static void TogglePauseBall(bool isPaused)
	{
		if (instance)
			instance._TogglePauseBall(isPaused);
	}

	void _TogglePauseBall(bool isPaused)
	{
		if(isPaused)
			gameState = GameState.Pause;
		else
			gameState = GameState.Play;

		_ApplyAccerelationForce();
	}

	public static void InitializingLevel(bool isInitializing)
	{
		if (instance)
			instance.isInitializingLevel = isInitializing;
	}

	public static void BonusSpeed(bool up)
	{
		if (instance)
			instance._SetSpeedMultiplier(up ? 1.5f : 0.6f);
	}

	void _SetSpeedMultiplier(float multiplier)
	{
		// The current move keeps its direction and takes the new speed at once.
		velocityVector *= multiplier / speedMultiplier;
		speedMultiplier = multiplier;
		_ApplyAccerelationForce();
	}

	public static void BonusScale(bool up)
	{
		if (instance)
			instance._BonusScale(up);
	}

	void _BonusScale(bool up)
	{
		if(!isScaled)
		{
			originalScale = transformCurrent.localScale;
			originalRadius = sphereCollider.radius;
			isScaled = true;
		}

		float multiplier = up ? 1.5f : 0.6f;
		transformCurrent.localScale = originalScale * multiplier;
		sphereCollider.radius = originalRadius * multiplier;
	}

	public static void ActivateFireballBonus()
	{
		if (instance)
			instance._ActivateFireballBonus();
	}

	void _ActivateFireballBonus()
	{
		// The fire shows in place of the ball's trail.
		ballTrail = BallCustomizationApplier.GetActiveTrail();
		ballTrail.gameObject.SetActive(false);
		fireballEffect.SetActive(true);
		isFireballActive = true;
	}

	public static void ResetBonuses()
	{
		if (instance)
			instance._ResetBonuses();
	}

	void _ResetBonuses()
	{
		_SetSpeedMultiplier(1);

		if(isScaled)
		{
			transformCurrent.localScale = originalScale;
			sphereCollider.radius = originalRadius;
			isScaled = false;
		}
	}

	public static void ResetBonusFireball()
	{
		if (instance)
			instance._ResetBonusFireball();
	}

	void _ResetBonusFireball()
	{
		if(isFireballActive)
		{
			ballTrail.gameObject.SetActive(true);
			fireballEffect.SetActive(false);
			isFireballActive = false;
		}
	}
}
