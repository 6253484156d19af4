/*
 * Drives the ball shop panel: curIndex picks one of the balls, and _SetBall shows its sprite, its
 * price and only the arrows that can still move. _ChangeBuyButtonState then shows exactly one of
 * the locked label, buy, not enough coins, select or selected. The static wrappers called by
 * MenuManager go through instance, which is set in Awake, and OnEnable redraws the current ball
 * each time the panel opens.
 */
using UnityEngine;

public class CustomizeBall : MonoBehaviour {
	public static CustomizeBall instance;
	
	public SpriteRenderer ballTexture;
	public UILabel ballPriceLabel;
	public GameObject priceLabelAll;
	public GameObject buttonBuy;
	public GameObject buttonBuyNEM;
	public GameObject buttonSelect;
	public GameObject buttonSelected;
	public GameObject buttonLocked;
	
	public GameObject buttonShopNext;
	public GameObject buttonShopPrevious;
	
	public Sprite[] balls;
	
	private int[] ballPrices;
	
	/// <summary>
	/// curIndex is kept between openings, so the shop reopens on the last ball viewed.
	/// </summary>
	private int curIndex = 0;
	
	void Awake () {
		instance = this;
		// Every ball costs 20000 coins, as every background does; ball 0 is owned from the start.
		ballPrices = new int[11] {20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000};
	}
	
	void OnEnable () {
		_SetBall(curIndex);
	}
	
	public static bool NextBall () {
		return instance._NextBall();
	}
	
	bool _NextBall () {
		// At either end nothing changes and false is returned.
		if(curIndex < balls.Length-1) {
			_SetBall(curIndex+1);
			return true;
		} else {
			return false;
		}
	}
	
	public static bool PreviousBall () {
		return instance._PreviousBall();
	}
	
	bool _PreviousBall () {
		if(curIndex > 0) {
			_SetBall(curIndex-1);
			return true;
		} else {
			return false;
		}
	}
	
	public static void SetBall (int index) {
		instance._SetBall(index);
	}
	
	/// <summary>
	/// index must lie within balls and the 11 prices.
	/// </summary>
	void _SetBall (int index) {
		curIndex = index;
		ballTexture.sprite = balls[curIndex];
		ballPriceLabel.text = ballPrices[curIndex].ToString();
		buttonShopPrevious.SetActive(curIndex > 0);
		buttonShopNext.SetActive(curIndex < balls.Length-1);
		_ChangeBuyButtonState();
	}
	
	public static int GetBallPrice (int index) {
		return instance.ballPrices[index];
	}
	
	// The flag is not used: the buttons follow the stored ownership and selection.
	public static void ChangeBuyButtonState (bool bought) {
		// This is skipped while the panel has never woken and instance is still null.
		if(instance) {
			instance._ChangeBuyButtonState();
		}
	}
	
	void _ChangeBuyButtonState () {
		bool owned = CustomizationHandler.isBallOwned(curIndex);
		bool unlocked = CustomizationHandler.isBallUnlocked(curIndex);
		bool selected = CustomizationHandler.isBallSelected(curIndex);
		// Buy appears only when the coins cover the price; a locked ball shows only its lock.
		bool enough = ScoreManager.GetPoints() >= ballPrices[curIndex];
		// Owned balls show no price.
		priceLabelAll.SetActive(!owned);
		buttonLocked.SetActive(!owned && !unlocked);
		buttonBuy.SetActive(!owned && unlocked && enough);
		buttonBuyNEM.SetActive(!owned && unlocked && !enough);
		buttonSelect.SetActive(owned && !selected);
		buttonSelected.SetActive(owned && selected);
	}
	
	public static int GetCurIndex () {
		return instance.curIndex;
	}
}
