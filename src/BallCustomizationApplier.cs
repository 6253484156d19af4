/*
 * Applies the saved ball choice to the in-game ball each time its object is enabled. It reads the
 * selected index, sprite and halo colour from CustomizationHandler, sets the scale and collider
 * radius, and turns on one trail. The same index later selects the per-ball speeds. Static getters
 * return those speeds through the singleton set in Awake, so they need this object to have been
 * enabled first.
 */
using UnityEngine;

public class BallCustomizationApplier : MonoBehaviour {
	public static BallCustomizationApplier instance;
	
	private float[] BallSpeedOnBorder;
	private float[] BallSpeedOnJump;
	
	public UI2DSprite BallSprite;
	public BallHaloChanger BallHaloScript;
	
	public TrailRenderer[] BallTrailRenderer;
	
	public TrailRenderer BallActiveTrail;
	
	public SphereCollider BallCollider;
	
	private int ballIndex; 
	
	void Awake () {
		instance = this;
		_DefineBallSpeeds();
	}
	
	void _DefineBallSpeeds () {
		// Both tables have 11 entries, one for each ball index 0 to 10; a larger index throws in
		// the static getters.
		BallSpeedOnBorder = new float[11] {3, 3.1f, 3.2f, 3.3f, 3.4f, 3.5f, 3.6f, 3.7f, 3.8f, 3.9f, 4};
		BallSpeedOnJump = new float[11] {3.5f, 3.6f, 3.7f, 3.8f, 3.9f, 4, 4.1f, 4.2f, 4.3f, 4.4f, 4.5f};
	}
	
	void OnEnable () {
		ballIndex = CustomizationHandler.GetSelectedBallIndex();
		BallSprite.sprite2D = CustomizationHandler.GetSelectedBallSprite();
		BallHaloScript.SetColorHalo(CustomizationHandler.GetSelectedBallHaloColor());
		
		// Size grows linearly with the index: ball 5 gives 0.007 + 5*0.0004 = 0.009, and the
		// collider radius becomes 0.09.
		float scale = 0.007f + ballIndex*0.0004f;
		gameObject.transform.localScale = new Vector3(scale, scale, 1);
		BallCollider.radius = scale*10;
		
		// Every trail is switched off first so only the one chosen below stays on; an index
		// outside 0 to 10 leaves all off and BallActiveTrail unchanged.
		DisableTrails();
		switch(ballIndex) {
			case 0:
			case 5:
			case 8: {
				BallActiveTrail = BallTrailRenderer[0];
				BallTrailRenderer[0].gameObject.SetActive(true);
				break;
			}
			
			case 1:
			case 3:
			case 10: {
				BallActiveTrail = BallTrailRenderer[1];
				BallTrailRenderer[1].gameObject.SetActive(true);
				break;
			}
			
			case 2:
			case 7: {
				BallActiveTrail = BallTrailRenderer[2];
				BallTrailRenderer[2].gameObject.SetActive(true);
				break;
			}
			
			case 4: {
				BallActiveTrail = BallTrailRenderer[3];
				BallTrailRenderer[3].gameObject.SetActive(true);
				break;
			}
			
			case 6:
			case 9: {
				BallActiveTrail = BallTrailRenderer[4];
				BallTrailRenderer[4].gameObject.SetActive(true);
				break;
			}
		}
	}
	
	void DisableTrails () {
		for(int i = 0;i<BallTrailRenderer.Length; i++) {
			BallTrailRenderer[i].gameObject.SetActive(false);
		}
	}
	
	public static float GetSpeedOnJump () {
		return instance.BallSpeedOnJump[instance.ballIndex];
	}
	
	public static float GetSpeedOnBorder () {
		return instance.BallSpeedOnBorder[instance.ballIndex];
	}
	
	public static TrailRenderer GetActiveTrail () {
		return instance.BallActiveTrail;
	}
}
