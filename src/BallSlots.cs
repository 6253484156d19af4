/*
 * Redraws the ball slots from the customization state and the highest unlocked level. An owned
 * ball shows at full opacity, an unlocked but unbought ball at 0.4 alpha, and any other ball uses
 * its locked sprite at 0.25 alpha. Only the selected owned ball gets an active halo, tinted with
 * its colour. The static SetBallSlots lets other code redraw after a selection change and does
 * nothing before Awake has set the instance.
 */
using UnityEngine;

public class BallSlots : MonoBehaviour {
	public static BallSlots instance;
	
	public CustomizationHandler CustomizationManager;
	public SpriteRenderer[] BallSlotBallRenderer;
	
	public Sprite[] BallSprites;
	public Sprite[] BallSpritesLocked;
	
	public GameObject[] BallSlotBalls;
	public GameObject[] BallSlotBallHalos;
	
	private Color[] BallHaloColor;
	
	private bool[] BallBought;
	private int[] BallLocked;
	
	private int levelUnlockedMax;
	private int BallSlotSelected;

	void Awake () {
		instance = this;
	}
	
	void Start () {
		_SetBallSlots();
	}
	
	public static void SetBallSlots () {
		if(instance) {
			instance._SetBallSlots();
		}
	}
	
	void _SetBallSlots () {
		levelUnlockedMax = GameLevelManager.GetUnlockedLevelMax();
		BallBought = CustomizationManager.GetOwnedBalls();
		BallSlotSelected = CustomizationManager.GetSelectedBall();
		BallHaloColor = CustomizationManager.GetColorBalls();
		// The arrays read below are indexed by slot number up to BallSlotBalls.Length, so each
		// must be at least that long.
		BallLocked = CustomizationHandler.GetUnlockLevelsBall();

		for(int i = 0; i<BallSlotBalls.Length; i++){
			// A ball counts as unlocked when its unlock level is at most the highest level
			// reached; for example, unlock level 15 with a max of 20 shows the normal sprite.
			if(BallLocked[i]<=levelUnlockedMax) {
				BallSlotBallRenderer[i].sprite = BallSprites[i];
				if(BallBought[i]) {
					BallSlotBallRenderer[i].color = new Color(1, 1, 1, 1);
					if(i==BallSlotSelected) {
						BallSlotBallHalos[BallSlotSelected].SetActive(true);
						BallSlotBallHalos[i].renderer.material.SetColor("_TintColor",BallHaloColor[i]);
					} else {
						BallSlotBallHalos[i].SetActive(false);
					}
				} else {
					BallSlotBallRenderer[i].color = new Color(1, 1, 1, 0.4f);
				}
			} else {
				// A bought ball is drawn normally even when its unlock level has not been reached.
				if(BallBought[i]) {
					BallSlotBallRenderer[i].sprite = BallSprites[i];
					BallSlotBallRenderer[i].color = new Color(1, 1, 1, 1);
					if(i==BallSlotSelected) {
						BallSlotBallHalos[BallSlotSelected].SetActive(true);
						BallSlotBallHalos[i].renderer.material.SetColor("_TintColor",BallHaloColor[i]);
					} else {
						BallSlotBallHalos[i].SetActive(false);
					}
				} else {
					BallSlotBallRenderer[i].sprite = BallSpritesLocked[i];
					BallSlotBallRenderer[i].color = new Color(1, 1, 1, 0.25f);
				}
			}
		}
	}
}
