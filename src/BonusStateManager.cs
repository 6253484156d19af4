/*
 * Applies the effect of a collected bonus block and times out the lasting ones. _GiveBonus
 * restarts one of two countdowns: a separate one for the fireball and a shared one for every other
 * type. It then runs the effect through PlayerBehaviour, SoundManager, ScoreManager and the
 * spawners. FixedUpdate counts down only while the game state is Play, so pausing freezes the
 * timers; on expiry it resets the player bonuses and clears the bonus icon. Callers go through the
 * static GiveBonus, which needs the instance set in Start.
 */
using UnityEngine;

public class BonusStateManager : MonoBehaviour {

	/// <summary>
	/// Seconds a non-fireball bonus lasts; each pickup resets the timer to this value, so a second
	/// bonus restarts the countdown rather than adding to it.
	/// </summary>
	public float bonusTimeGlobal = 9f;
	public float bonusTimeFireball = 4f;
	public static BonusStateManager instance;
	
	public GameObject explosionPlusBallPrefab;
	public GameObject bonusHaloEffectPrefab;
	public GameObject bonusNegativeHaloEffectPrefab;
	
	public MiniBallSpawner miniball1StartingPoint;
	public MiniBallSpawner miniball2StartingPoint;
	
	public SpriteRotator ballBonusSprite;
	public Sprite[] bonusSprite;
	
	private float TimeRemainingBonus;
	private float TimeRemainingFireball;
	
	bool isBonusActive = false;
	bool isFireballActive = false;
	
	private float timeLostAtPause;

	void Start () {
		instance = this;
		Initialize();
	}
	
	void Initialize () {
		TimeRemainingBonus = bonusTimeGlobal;
		TimeRemainingFireball = bonusTimeFireball;
	}
	
	void FixedUpdate () {
		if(PlayerBehaviour.getGameState()==PlayerBehaviour.GameState.Play) {
			if(isBonusActive) {
				// Time.deltaTime inside FixedUpdate returns the fixed timestep, so each call takes
				// off one physics step.
				TimeRemainingBonus -= Time.deltaTime;
				if(TimeRemainingBonus <= 0) {
					isBonusActive = false;
					_ResetBonuses();
					ballBonusSprite.ClearBonusSprite();
				}
			}
			
			if(isFireballActive) {
				TimeRemainingFireball -= Time.deltaTime;
				if(TimeRemainingFireball <= 0) {
					isFireballActive = false;
					_ResetBonusFireball();
					ballBonusSprite.ClearBonusSprite();
				}
			}
		}
	}
	
	public static void GiveBonus (BonusBlock.BonusType bonusType, GameObject bonusBlockObject, int[] bonusBlockPos) {
		instance._GiveBonus(bonusType, bonusBlockObject, bonusBlockPos);
	}
	
	void _GiveBonus(BonusBlock.BonusType bonusType, GameObject bonusBlockObject, int[] bonusBlockPos) {
		// Instant bonuses such as BonusScore and the explosions also restart the shared timer, so
		// its expiry still resets the player bonuses and clears the icon.
		if(bonusType == BonusBlock.BonusType.FireBall) {
			TimeRemainingFireball = bonusTimeFireball;
			isFireballActive = true;
		} else {
			TimeRemainingBonus = bonusTimeGlobal;
			isBonusActive = true;
		}
		switch(bonusType) {
		case BonusBlock.BonusType.BallSpeedUp:{
			
			PlayerBehaviour.BonusSpeed(true);

			// Each lasting bonus uses its own sprite and sound index from 0 to 5, so bonusSprite
			// needs at least six entries.
			ballBonusSprite.SetBonusSprite(bonusSprite[4]);	
			SoundManager.PlayBonusSound(4);
			break;
		}
		
		case BonusBlock.BonusType.BallSpeedDown:{
			PlayerBehaviour.BonusSpeed(false);
						
			ballBonusSprite.SetBonusSprite(bonusSprite[3]);
			SoundManager.PlayBonusSound(3);
			break;
		}
		
		case BonusBlock.BonusType.BallScaleUp:{
			
			PlayerBehaviour.BonusScale(true);
			
			ballBonusSprite.SetBonusSprite(bonusSprite[2]);
			SoundManager.PlayBonusSound(2);
			break;
		}
		
		case BonusBlock.BonusType.BallScaleDown:{

			PlayerBehaviour.BonusScale(false);
		
			ballBonusSprite.SetBonusSprite(bonusSprite[1]);	
			SoundManager.PlayBonusSound(1);	
			break;
		}
		
		case BonusBlock.BonusType.FireBall:{
			PlayerBehaviour.ActivateFireballBonus();
			
			ballBonusSprite.SetBonusSprite(bonusSprite[0]);
			SoundManager.PlayBonusSound(0);
			break;
		}
		
		case BonusBlock.BonusType.BonusScore:{
			
			ScoreManager.GainPoints(100);
			GameManager.CoinGainedAtLevel(100);
			SoundManager.PlayCoinBonusSound();
			break;
		}
		
		case BonusBlock.BonusType.BonusTime:{
			
			SoundAnalyzer.ActivateSlowMo();
			
			ballBonusSprite.SetBonusSprite(bonusSprite[5]);
			SoundManager.PlayBonusSound(5);
			
			break;
		}
		
		case BonusBlock.BonusType.Explosion:{
			// Breaks every collider whose object is named exactly Block(Clone) within 0.15 units
			// of the bonus block; colliders with other names are skipped.
			Collider[] hitColliders = Physics.OverlapSphere(bonusBlockObject.transform.position, 0.15f);
			SoundManager.PlayBonusSound(6);
			for(int i = 0;i<hitColliders.Length;i++) {
				if(hitColliders[i].gameObject.name == "Block(Clone)") hitColliders[i].gameObject.GetComponent<BlockScript>().OnBreak(bonusBlockObject.transform.position, true);
			}
			break;
		}
		
		case BonusBlock.BonusType.ExplosionPlus:{
			SoundManager.PlayBonusSound(7);

			// Spawns four projectiles at the bonus block and passes 0 to 3 so that each flies
			// along a different axis direction.
			for(int i = 0;i<4;i ++) {
				GameObject explosionPlusBallObj = (GameObject)Instantiate(explosionPlusBallPrefab);
				explosionPlusBallObj.transform.parent = transform;
				explosionPlusBallObj.transform.position = bonusBlockObject.transform.position;
				ExplosionPlusBall explosionPlusBall = explosionPlusBallObj.GetComponent<ExplosionPlusBall>();
				explosionPlusBall.UpdateDirection(i);
			}
			
			break;
		}
		
		case BonusBlock.BonusType.MultiBall:{
			
		SoundManager.PlayBonusSound(8);
			
			miniball1StartingPoint.SpawnMiniBall();
			miniball2StartingPoint.SpawnMiniBall();
			
			break;
		}
		default:
			Debug.LogError("Unknown Bonus Type");
			break;
		}
	}
	
	void _ResetBonuses() {
		PlayerBehaviour.ResetBonuses();
	}
	
	void _ResetBonusFireball() {
		PlayerBehaviour.ResetBonusFireball();
	}
}
