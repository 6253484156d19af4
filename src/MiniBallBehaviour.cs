/*
 * Moves a mini ball along the inside of four border platforms and lets it jump across the centre.
 * Each border gives a fixed velocity (bottom +x, right +y, top -x, left -y), which
 * _UpdateGravityOnCornerCases writes straight into the rigidbody. A border change comes from a
 * collision, or from the reference-point check in FixedUpdate once a jump's timer has run out. A
 * jump aims the ball at the origin, and reaching the centre box starts a coroutine that reverses
 * its velocity. Hitting a block or bonus breaks it and destroys this ball.
 */
using UnityEngine;
using System.Collections;

public class MiniBallBehaviour : MonoBehaviour
{
	/// <summary>
	/// Set in each ball's Awake, so the static accessors below act on the most recently awoken
	/// ball.
	/// </summary>
	public static MiniBallBehaviour instance;

	public int ballIndex;

	// starting points
	public Transform startingPoint1;
	public Transform startingPoint2;

	public LayerMask platformLayer;
	public LayerMask smallPlatformLayer;
	public LayerMask triggerLayer;

	public GameObject topPlatform;
	public GameObject bottomPlatform;
	public GameObject leftPlatform;
	public GameObject rightPlatform;

	/// <summary>
	/// The border check reads indices 0, 2, 4 and 6, so it needs at least seven entries.
	/// </summary>
	public GameObject[] referancePoints;
	public TrailRenderer ballTrail;
	public GameObject fireballEffect;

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

	public State playerState;

	/// <summary>
	/// NaN means no border yet; the border check skips the border already touched, and the centre
	/// turn-around does nothing while this is NaN.
	/// </summary>
	BorderType borderLastTouched = BorderType.NaN;
	float borderLastTouchTreshold = 0.5f;

	// value variables
	public float velocityOnBorder = 2;
	public float velocityOnJump = 3;
	public float timeForJump = 2;

	/// <summary>
	/// Counts down in FixedUpdate from timeForJump; while above zero the reference-point border
	/// check is skipped, so the ball can leave its border without being snapped back.
	/// </summary>
	float jumpTimeLeft;

	Vector3 velocityVector;
	/// <summary>
	/// Filled in Start in right, top, left, bottom order, matching BorderType; platforms moved
	/// later are not seen.
	/// </summary>
	Vector3[] platformPosition = new Vector3[4];

	bool hasCollidedWithBlock;

	float borderLastTouchedTime;

	Transform transformCurrent;
	Rigidbody rigidbodyCurrent;

	float angleRadianToCenter;

	/// <summary>
	/// Squared distance from the origin at the moment of the last jump.
	/// </summary>
	float jumpStartLoc;

	public float ballStartVelocityX;

	/// <summary>
	/// Jumps are refused until this time, 0.4 s after each enable.
	/// </summary>
	float ballJumpStart;
	
	void Awake ()
	{
		instance = this;

		rigidbodyCurrent = gameObject.rigidbody;
		transformCurrent = gameObject.transform;
	}

	void Start ()
	{
		borderLastTouchedTime = 0;
		
		// Each ball gets its own random speeds, replacing the Inspector values.
		velocityOnBorder = Random.Range(1.5f, 3.5f);
		velocityOnJump = Random.Range(2.5f, 4.5f);

		playerState = State.Jumped;

		_FindPlatformPositions();
	}

	void OnEnable()
	{
		// Runs before Start and uses rigidbodyCurrent from Awake; the ball restarts in the Jumped
		// state, moving along x at ballStartVelocityX.
		transform.position = Vector3.zero;
		ballJumpStart = Time.time + 0.4f;
		playerState = State.Jumped;
		velocityVector = new Vector3(ballStartVelocityX, 0, 0);
		_ApplyAccerelationForce();
	}

	/// <summary>
	/// Set on each platform hit and each jump, cleared when the return coroutine starts, so the
	/// centre turn-around fires at most once per crossing.
	/// </summary>
	bool returned;
	
	void FixedUpdate ()
	{
		if (jumpTimeLeft <= 0)
			_CheckForBorderCollisions();
		else
			jumpTimeLeft -= Time.deltaTime;

		if (playerState == State.Jumped)
			_CheckForPlayerPositionMiddle();

		// A jump needs the ball on a border, the game in the playing state and the post-enable
		// delay passed.
		if(Input.GetKeyDown(KeyCode.Space) || Input.touchCount == 1)
			if(playerState == State.TouchedGround && GameStateManager.GetGameState() == GameStateManager.State.playing && ballJumpStart < Time.time)
			{
				jumpTimeLeft = timeForJump;
				Jump();
			}
	}

	void _CheckForBorderCollisions()
	{
		// Each point is tested against every border, using the cached platform centre moved inward
		// by that platform's full collider size; the first hit on a border other than the last one
		// switches to it and ends the loop.
		for(int i = 0; i < 8; i = i + 2)
		{
			Vector3 pos = referancePoints[i].transform.position;

			if(pos.x > 0)
			{
				if(pos.x >=  platformPosition[0].x - rightPlatform.collider.bounds.size.x && borderLastTouched != BorderType.Right)
				{
					_UpdateGravityOnCornerCases(rightPlatform);
					break;
				}
			}

			if(pos.y > 0)
			{
				if(pos.y >=  platformPosition[1].y - topPlatform.collider.bounds.size.y && borderLastTouched != BorderType.Top)
				{
					_UpdateGravityOnCornerCases(topPlatform);
					break;
				}
			}

			if(pos.x < 0)
			{
				if(pos.x <=  platformPosition[2].x + leftPlatform.collider.bounds.size.x && borderLastTouched != BorderType.Left)
				{
					_UpdateGravityOnCornerCases(leftPlatform);
					break;
				}
			}

			if(pos.y < 0)
			{
				if(pos.y <=  platformPosition[3].y + bottomPlatform.collider.bounds.size.y && borderLastTouched != BorderType.Bottom)
				{
					_UpdateGravityOnCornerCases(bottomPlatform);
					break;
				}
			}
		}
	}

	void OnCollisionEnter (Collision c)
	{
		hasCollidedWithBlock = false;
		TextureRotator.SetOffsetAngleZ(0f);

		// Each pair below is the border last touched and the platform before it in the bottom,
		// right, top, left travel order; that platform is accepted only 0.5 s after the last
		// touch. Example: bottom touched at 3.0 s, left hit at 3.3 s, 3.3 < 3.5, so it is ignored.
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

			// Updated even when the hit was ignored, so repeated contacts push the window back.
			borderLastTouchedTime = Time.time;
		}
		else if(c.gameObject.name == "Block(Clone)")
		{
			// Breaks the block at the ball's position, shakes it and removes this ball.
			c.gameObject.GetComponent<BlockScript>().OnBreak(transformCurrent.position, true);
			BlocksManager.ShakeBlocks(c.gameObject, 4);
			Destroy(gameObject);
		}
		else if(c.gameObject.tag == "Bonus")
		{
			c.gameObject.GetComponent<BonusBlock>().OnBreak();
			Destroy(gameObject);
		}
		else
		{
			Debug.LogError("Collided Object Is Unknown !");
		}
	}

	bool _CheckCornerTimeTreshold()
	{
		return Time.time >= borderLastTouchedTime + borderLastTouchTreshold;
	}

	void _UpdateGravityOnCornerCases(GameObject g)
	{
		// Any object passed in sets TouchedGround; an unmatched one sets the border to NaN and
		// keeps the previous velocity.
		playerState = State.TouchedGround;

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
		jumpStartLoc = Mathf.Pow(transformCurrent.position.x, 2) + Mathf.Pow(transformCurrent.position.y, 2);
		SoundManager.PlayJumpSound();
		playerState = State.Jumped;
		returned = true;
		_ApplyJumpForce();
	}

	void _ApplyJumpForce()
	{
		// Negating the unit direction from the origin aims the jump at the centre: at (2, 0) the
		// angle is 0 and the velocity is (-velocityOnJump, 0).
		angleRadianToCenter = Mathf.Atan2(transformCurrent.position.y, transformCurrent.position.x);

		Vector3 jumpVelocity = new Vector3(Mathf.Cos(angleRadianToCenter) * -velocityOnJump,
		                                   Mathf.Sin(angleRadianToCenter) * -velocityOnJump, 
		                                   transformCurrent.position.z);

		velocityVector = jumpVelocity;

		_ApplyAccerelationForce();
		RubberBall.rubberEffectStart (jumpVelocity, RubberBall.ScaleDownType.Vertical);
	}

	public static void ApplyAccerelationForce()
	{
		instance._ApplyAccerelationForce();
	}

	void _ApplyAccerelationForce()
	{
		rigidbodyCurrent.velocity = velocityVector;
	}

	void _CheckForPlayerPositionMiddle()
	{
		Vector3 pos = transformCurrent.position;

		// A 0.3 by 0.3 box around the origin.
		bool isInCentre = (pos.x >= - 0.15f && pos.x <= 0.15f && pos.y >= -0.15f && pos.y <= 0.15f);

		if(!hasCollidedWithBlock && isInCentre  && borderLastTouched != BorderType.NaN && returned)
		{
			StartCoroutine(_StopAndReturnBack());
			_ApplyAccerelationForce();
		}
	}

	IEnumerator _StopAndReturnBack()
	{
		// Blends velocity from v to -v in steps of 0.1, waiting 0.005 s between steps; it passes
		// zero halfway, so the ball stops at the centre and goes back the way it came.
		Vector3 startSpeed = velocityVector;
		Vector3 targetSpeed = velocityVector * -1;

		float slownessTime = 0;

		returned = false;

		while(slownessTime <= 1)
		{
			// A flagged block hit skips the blend and applies the reversed speed at once.
			if(hasCollidedWithBlock)
			{
				velocityVector = targetSpeed;
				ApplyAccerelationForce();
				yield break;
			}
			
			slownessTime += 0.1f;

			Vector3 currentSpeed;

			currentSpeed = new Vector3(Mathf.Lerp(startSpeed.x, targetSpeed.x, slownessTime),
												Mathf.Lerp(startSpeed.y, targetSpeed.y, slownessTime), 0);

			velocityVector = currentSpeed;

			_ApplyAccerelationForce();

			yield return new WaitForSeconds(0.005f);
		}
	}

	public static BorderType GetBorderLastTouched()
	{
		return instance.borderLastTouched;
	}

	public static Vector3 GetReferencePointPos(int pointIndex)
	{
		return instance._GetReferencePointPos(pointIndex);
	}

	Vector3 _GetReferencePointPos(int pointIndex)
	{
		return referancePoints[pointIndex].transform.position;
	}

	public static State getPlayerState ()
	{
		// Gives NaN when no ball exists.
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
			// -1 signals that no ball exists.
			return -1;	
		}
	}

	public static Vector3 getPlayerPosition ()
	{
		return instance.transform.position;
	}

	bool _IsPlayerAbove(Transform t)
	{
		// Above means the rigidbody's y is greater than the given transform's.
		return t.position.y < rigidbody.position.y;
	}

	bool _IsPlayerBelow(Transform t)
	{
		return t.position.y > rigidbody.position.y;
	}

	void _FindPlatformPositions()
	{
		// Must run after the platforms are assigned; the spawner sets them before Start runs.
		platformPosition[0] = rightPlatform.transform.position;
		platformPosition[1] = topPlatform.transform.position;
		platformPosition[2] = leftPlatform.transform.position;
		platformPosition[3] = bottomPlatform.transform.position;
	}
}
