/*
 * Drives the background shop screen. It shows one background sprite at a time with its price, the
 * buy, cannot-afford, select or selected button that applies, and the previous and next buttons.
 * Every move goes through _SetShopBackground, which refreshes the price, then the buttons, then
 * the row of position marks. Ownership and selection come from CustomizationHandler, and
 * affordability from ScoreManager's points.
 */
using UnityEngine;

public class CustomizeBackground : MonoBehaviour {
	public static CustomizeBackground instance;
	
	public SpriteRenderer backgroundTexture;
	public UILabel backgroundPriceLabel;
	public GameObject priceLabelAll;
	public GameObject buttonBuy;
	public GameObject buttonBuyNEM;
	public GameObject buttonSelect;
	public GameObject buttonSelected;
	
	public GameObject buttonShopNext;
	public GameObject buttonShopPrevious;
	
	public Sprite[] backgrounds;
	
	private int[] backgroundPrices;
	
	private Transform[] marks;
	public GameObject markPrefab;
	
	private int curIndex = 0;
	
	void Start () {
		instance = this;
		curIndex = 0;
		
		marks = new Transform[backgrounds.Length];
		backgroundPrices = new int[backgrounds.Length];
		
		// This fixed table of 11 replaces the array made above, so a curIndex above 10 would run
		// past it.
		backgroundPrices = new int[11] {20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000, 20000};
		
		_SetPrice();
		
		// This call already builds the marks through _UpdateBackgroundMarks, so the explicit
		// create below finds marks[0] set and skips; Start then ends on index 1.
		_SetShopBackground(curIndex);
		
		_CreateBackgroundMarks();
		_UpdateBackgroundMarks();
		
		_SetShopBackground(1);
	}
	
	void OnEnable () {
		_ChangeBuyButtonState();
	}
	
	void _CreateBackgroundMarks () {
		if(!marks[0]) {
			// Only Length-1 marks are made, one for each background other than the one shown.
			for(int i = 0;i<backgrounds.Length-1;i++) {
				marks[i] = ((GameObject)Instantiate(markPrefab, new Vector3(0.42f + i*0.03f, -0.815f, -1), Quaternion.identity)).transform;
				marks[i].transform.parent = transform;
			}
		}
	}
	
	void _UpdateBackgroundMarks () {
		if(!marks[0]) {
			_CreateBackgroundMarks();
		}
		
		if(curIndex==0) {
			buttonShopPrevious.SetActive(false);
		} else {
			buttonShopPrevious.SetActive(true);
		}
		
		if(curIndex==backgrounds.Length-1) {
			buttonShopNext.SetActive(false);
		} else {
			buttonShopNext.SetActive(true);
		}
		
		// Marks for earlier backgrounds stack leftwards from x -0.45 and the rest stack rightwards
		// from 0.42. For example, with 11 backgrounds and curIndex 3, marks 0 to 2 sit at -0.45,
		// -0.48 and -0.51, and marks 3 to 9 at 0.42 through 0.60.
		for(int i = 0; i<=curIndex-1;i++) {
			marks[i].position = new Vector3(-0.45f - i*0.03f, -0.815f, -1);
		}
		
		for(int i = curIndex; i<backgrounds.Length-1;i++) {
			marks[i].position = new Vector3(0.42f + (i-curIndex)*0.03f, -0.815f, -1);
		}
	}
	
	public static bool NextBackground () {
		return instance._NextBackground();
	}
	
	bool _NextBackground () {
		// Returns false at the last background so callers can tell that nothing moved.
		if(curIndex < backgrounds.Length-1) {
			curIndex++;
			_SetShopBackground(curIndex);
			return true;
		} else {
			return false;
		}
	}
	
	public static bool PreviousBackground () {
		return instance._PreviousBackground();
	}
	
	bool _PreviousBackground () {
		if(curIndex > 0) {
			curIndex--;
			_SetShopBackground(curIndex);
			return true;
		} else {
			return false;
		}
	}
	
	public static void SetShopBackground (int index) {
		instance._SetShopBackground(index);
	}
	
	void _SetShopBackground (int index) {
		curIndex = index;
		backgroundTexture.sprite = backgrounds[curIndex];
		_SetPrice();
		_ChangeBuyButtonState();
		_UpdateBackgroundMarks();
	}
	
	void _SetPrice () {
		backgroundPriceLabel.text = backgroundPrices[curIndex].ToString();
	}
	
	public static int GetBackgroundPrice (int index) {
		return instance.backgroundPrices[index];
	}
	
	public static void ChangeBuyButtonState () {
		instance._ChangeBuyButtonState();
	}
	
	void _ChangeBuyButtonState () {
		int myScore = ScoreManager.GetPoints();
		if(CustomizationHandler.isBackgroundOwned(curIndex)) {
			priceLabelAll.SetActive(false);
			buttonBuy.SetActive(false);
			buttonBuyNEM.SetActive(false);
			if(CustomizationHandler.isBackgroundSelected(curIndex)) {
				buttonSelect.SetActive(false);
				buttonSelected.SetActive(true);
			} else {
				buttonSelect.SetActive(true);
				buttonSelected.SetActive(false);
			}
		} else {
			// For an unowned background, Buy shows when the points cover the price and the
			// not-enough button shows otherwise; both keep the price visible.
			if(myScore >= backgroundPrices[curIndex]) {
				priceLabelAll.SetActive(true);
				buttonBuy.SetActive(true);
				buttonBuyNEM.SetActive(false);
				buttonSelect.SetActive(false);
				buttonSelected.SetActive(false);
			} else {
				priceLabelAll.SetActive(true);
				buttonBuy.SetActive(false);
				buttonBuyNEM.SetActive(true);
				buttonSelect.SetActive(false);
				buttonSelected.SetActive(false);
			}
		}
	}
	
	void _DisableAll () {
		priceLabelAll.SetActive(false);
		buttonBuy.SetActive(false);
		buttonBuyNEM.SetActive(false);
		buttonSelect.SetActive(false);
		buttonSelected.SetActive(false);
	}
	
	public static int GetCurIndex () {
		return instance.curIndex;
	}
}
