/*
 * Runs one breakable grid block: its colour tier, the hits that step it down from orange to yellow
 * to white and then break it, scoring and effects through the static managers, and a chance of
 * dropping a bonus. BlocksManager places each block, sets blockType and then activates it.
 * OnEnable then picks the material, rolls for a bonus and starts a scale-in tween that ends at the
 * size set by SetEnlargedValues. Shaking moves the block around tweenOriginalPos, the same rest
 * point the enlargement sets. Blocks are pooled, so OnDisable undoes position, scale and bonus
 * state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class BlockScript : MonoBehaviour {
	
	public GameObject blockHaloEffectWhite;
	public GameObject blockHaloEffectYellow;
	public GameObject blockHaloEffectOrange;
	public Material blockWhiteMaterial;
	public Material blockYellowMaterial;
	public Material blockOrangeMaterial;
	public GameObject blockHaloWhite;
	public GameObject blockHaloYellow;
	public GameObject blockHaloOrange;
	public GameObject bonusInsideEffect;
	/// <summary>
	/// ShakeBlock overwrites this with 0.0004 before each shake it starts.
	/// </summary>
	public float shake_decay = 0.002f;
	public float shake_intensity = 0.3f;
	private bool haveBonusInside = false;
	public GameObject coinText;
	public GameObject coinText5;

	protected bool isDestructible = true;
	protected int hitsCanTake = 1;
	protected int pointValue = 20;
	protected int[] blockIndex = new int[2];
	/// <summary>
	/// Compared with Random.Range(0, 100), which returns 0 to 99, using &lt;=, so 3 gives a 4 in
	/// 100 chance.
	/// </summary>
	private int bonusChance = 3;
	private Vector3 tweenOriginalPos;
	private Vector3 originalScale;
	private Vector3 enlargedScale;
	private Vector3 originalPosition = Vector3.zero;
	/// <summary>
	/// Time of the last accepted hit; OnBreak ignores hits within 0.1 s of it, and because Start
	/// seeds it, hits in the first 0.1 s after Start are ignored too.
	/// </summary>
	private float lastHitTime;
	/// <summary>
	/// Squared distance from the world origin when Awake ran, used directly as seconds of delay
	/// before the scale-in; e.g. (1, 2, -0.2) gives 5.04 s.
	/// </summary>
	float centerDistance;
	public bool isShaking = false;

	public enum Type {
		NormalBlock,
		YellowBlock,
		OrangeBlock,
		UnDefined
	}; public Type blockType;

	void Awake(){
		originalScale = transform.localScale;
		originalPosition = transform.position;
		centerDistance = Vector3.SqrMagnitude(transform.position);
	}

	void Start () {
		lastHitTime = Time.time;
	}

	/// <summary>
	/// Scales both the size target and the position away from the world origin; e.g. multiplier 1.5
	/// moves a block at (2, 1, -0.2) to (3, 1.5, -0.3), keeping gaps in proportion. The new
	/// position also becomes the shake rest point, while the scale is applied later by
	/// TweenScaleBlock.
	/// </summary>
	public void SetEnlargedValues(float multiplier){
		enlargedScale = originalScale * multiplier;
		transform.position = originalPosition*multiplier;
		tweenOriginalPos = transform.position;
	}

    /// <summary>
    /// Both force variants first make the block white, so one accepted call breaks it whatever its
    /// tier; this one also suppresses the bonus drop. The 0.1 s hit debounce still applies.
    /// </summary>
    public void OnForceBreakWOBonus(Vector3 breakedObjectPosition){
        blockType = Type.NormalBlock;
        OnBreak (breakedObjectPosition, false);
    }
	public void OnForceBreak(Vector3 breakedObjectPosition){
		blockType = Type.NormalBlock;
        OnBreak (breakedObjectPosition);
    }

    /// <summary>
    /// One accepted hit removes one tier: white breaks and scores 10, yellow and orange drop one
    /// colour and score 5. Effect indices 0, 1 and 2 follow the tier before the hit, and
    /// breakedObjectPosition is passed to the coin text, which flies away from it.
    /// </summary>
    public void OnBreak(Vector3 breakedObjectPosition, bool shouldGenerateBonus = true){
		if(lastHitTime + 0.1f < Time.time){
			lastHitTime = Time.time;					
			if(blockType == Type.NormalBlock){					
				BlockBreakEffectsHandler.SetParticle(0, transform.position);					
				CreateCoinText(breakedObjectPosition);				
				ScoreManager.GainPoints(10);				
				SoundManager.PlayRandomHitSound();				
				GameManager.BlockBreaked();				
				// Read before haveBonusInside is cleared below; the bonus itself is spawned 0.2 s
				// later at this block's position.
				if(haveBonusInside && shouldGenerateBonus){					
					Invoke ("_CreateBonusBlock", 0.2f);				
				}				
				BlockBreakEffectsHandler.SetHalo(0, transform.position);				
				gameObject.SetActive(false);				
				bonusInsideEffect.SetActive(false);				
				haveBonusInside = false;			
			}else if(blockType == Type.YellowBlock){				
				blockType = Type.NormalBlock;				
				SoundManager.PlayRandomHitSound();				
				CreateCoinText5(breakedObjectPosition);				
				ScoreManager.GainPoints(5);				
				BlockBreakEffectsHandler.SetParticle(1, transform.position);				
				_UpdateMaterial();				
				BlockBreakEffectsHandler.SetHalo(1, transform.position);			
			}else if(blockType == Type.OrangeBlock){				
				blockType = Type.YellowBlock;				
				SoundManager.PlayRandomHitSound();				
				CreateCoinText5(breakedObjectPosition);				
				ScoreManager.GainPoints(5);				
				BlockBreakEffectsHandler.SetParticle(2, transform.position);				
				_UpdateMaterial();				
				BlockBreakEffectsHandler.SetHalo(2, transform.position);			
			}		
		}	
	}

	/// <summary>
	/// Halos are switched off after _UpdateMaterial because it turns the tier halo on;
	/// TweenScaleBlock turns it back on once the block reaches its final size. blockType must
	/// already be set when this runs.
	/// </summary>
	protected void OnEnable(){
		StartCoroutine(TweenScaleBlock());
		_UpdateMaterial();
		_DisableHalos();
		_SetBonus();
	}

	protected void OnDisable(){		
		// The block object is reused, so it is reset to its unscaled layout position and size, with
		// no bonus inside, on disable.
		transform.position = originalPosition;
		transform.localScale = originalScale;
		StopShakeBlock();
		haveBonusInside = false;
		bonusInsideEffect.SetActive(false);
	}


	/// <summary>
	/// Never gives a bonus on level index 0. The glow appears after a random 0.5 to 1 s delay and
	/// is checked again then, in case the block was broken or disabled meanwhile.
	/// </summary>
	void _SetBonus(){
		if(gameObject.activeInHierarchy && 
			GameLevelManager.GetCurrentLevelIndex() != 0 && 
			Random.Range(0, 100) <= bonusChance){

			haveBonusInside = true;
			Invoke ("_StartBonusInsideEffect", Random.Range(0.5f,1f));
		}
	}

	void _StartBonusInsideEffect(){
		if(gameObject.activeInHierarchy && haveBonusInside){
			bonusInsideEffect.SetActive(true);
		}
	}

	protected void _UpdateMaterial(){
		if(blockType == Type.NormalBlock){
			GetComponent<Renderer>().material = blockWhiteMaterial;
		}else if(blockType == Type.YellowBlock){
	        GetComponent<Renderer>().material = blockYellowMaterial;
		}else if(blockType == Type.OrangeBlock){
	        GetComponent<Renderer>().material = blockOrangeMaterial;
        }
        _UpdateHaloMaterial();
	}

	/// <summary>
	/// All three halos go off first so only the one matching blockType stays on; UnDefined leaves
	/// none.
	/// </summary>
	protected void _UpdateHaloMaterial(){
	    _DisableHalos();
		if(blockType == Type.NormalBlock){
			blockHaloWhite.SetActive(true);
		}else if(blockType == Type.YellowBlock){
			blockHaloYellow.SetActive(true);
		}else if(blockType == Type.OrangeBlock){
			blockHaloOrange.SetActive(true);
		}
	}
	
	void _DisableHalos(){
		blockHaloWhite.SetActive(false);
		blockHaloYellow.SetActive(false);
		blockHaloOrange.SetActive(false);
	}



	/// <summary>
	/// Starts from zero scale, waits centerDistance seconds, jumps to just below originalScale,
	/// overshoots to a uniform size between originalScale.y and 0.001 more, then settles on
	/// enlargedScale. enlargedScale is read only after the waits, so a SetEnlargedValues call made
	/// just after activation is already in place.
	/// </summary>
	protected IEnumerator TweenScaleBlock () {
		_DisableHalos();
		transform.localScale = Vector3.zero;

		yield return new WaitForSeconds(centerDistance);
		transform.localScale = originalScale - (new Vector3(.05f, .05f, .05f));

		float TweenScaleTime = Random.Range(0.03f, 0.08f);
		float TweenScaleAmount = Random.Range(originalScale.y , originalScale.y + 0.001f);
		Vector3 TweenEndScale = new Vector3(TweenScaleAmount, TweenScaleAmount, TweenScaleAmount);
		TweenScale.Begin (gameObject, TweenScaleTime, TweenEndScale);
		yield return new WaitForSeconds(TweenScaleTime);
		TweenScale.Begin (gameObject, TweenScaleTime, enlargedScale);	
		yield return new WaitForSeconds(TweenScaleTime);
		_UpdateHaloMaterial();			

	}

	protected void CreateCoinText(Vector3 breakedObjectPosition){
		BlockBreakEffectsHandler.SetCoinText10(transform.position, breakedObjectPosition);
	}
	protected void CreateCoinText5(Vector3 breakedObjectPosition){
		BlockBreakEffectsHandler.SetCoinText5(transform.position, breakedObjectPosition);
	}

	/// <summary>
	/// The bonus receives this block's index pair, column first then row, which the row-and-column
	/// explosion reads.
	/// </summary>
	protected void _CreateBonusBlock(){
		GameObject bonusBlock = BonusBlocksManager.GenerateBonusBlock(transform.position);
		if(bonusBlock != null){
			bonusBlock.GetComponent<BonusBlock>().SetBlockPos(blockIndex);
		}
	}

	protected void TimeTickAction(){
		_ApplyOffCenteredForce();
	}

	/// <summary>
	/// The name string matches the one in ShakeBlock, since StopCoroutine by name only stops
	/// coroutines started by name.
	/// </summary>
	public void StopShakeBlock(){
		StopCoroutine("ShakeStart");
		transform.position = tweenOriginalPos;
		isShaking = false;
	}

	public void ShakeBlock(float intensity){
		isShaking = true;
		shake_intensity = intensity;
		shake_decay = 0.0004f;
		StartCoroutine("ShakeStart");
	}

	/// <summary>
	/// Each 0.03 s step jitters the block inside a sphere of radius shake_intensity, which then
	/// shrinks by shake_decay; e.g. 0.01 with decay 0.0004 takes about 26 steps, roughly 0.8 s,
	/// before resting.
	/// </summary>
	IEnumerator ShakeStart(){
		while(shake_intensity >= 0f){
			transform.position = tweenOriginalPos + Random.insideUnitSphere*shake_intensity;
			shake_intensity -= shake_decay;
			yield return new WaitForSeconds(0.03f);
		}
		transform.position = tweenOriginalPos;
		isShaking = false;
	}



	protected void _ApplyOffCenteredForce(){


	}

	protected void _CalculateForceDirection(){

	}

	public Type getBlockType(){
		return blockType;
	}

	/// <summary>
	/// Replaces the position captured in Awake, because BlocksManager moves the block after
	/// instantiating it; OnDisable and SetEnlargedValues work from this value.
	/// </summary>
	public void setOriginalPos(Vector3 pos){
		originalPosition = pos;
	}

	/// <summary>
	/// Stored column first, then row, the reverse of the blocks[row, column] grid order.
	/// </summary>
	public void setBlockIndex(int indexX, int indexY){
		blockIndex[0] = indexX;
		blockIndex[1] = indexY;
	}

	public int[] getBlockIndex(){
		return blockIndex;
	}



}
