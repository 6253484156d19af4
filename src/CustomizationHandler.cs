/*
 * Holds which balls and backgrounds are owned and selected, persists them through
 * CryptoPlayerPrefs, and serves them to other scripts through static accessors on a singleton set
 * in Awake. Awake loads the saved selections and ownership arrays. Each setter updates its field,
 * saves it, and refreshes the view that depends on it. Whether a ball is unlocked is worked out by
 * comparing a fixed table of unlock levels with GameLevelManager's highest unlocked level. The
 * static accessors read instance, so they need this Awake to have run.
 */
using UnityEngine;

public class CustomizationHandler : MonoBehaviour {
	public static CustomizationHandler instance;
	public UITexture gameBackgroundTexture;
	public UI2DSprite gameBallSprite;

	public Sprite[] ballsSmall;
	public Material[] backgrounds;
	public Color[] ballColorHalo;
	
	private bool[] ownedBalls;
	private bool[] ownedBackgrounds;
	
	private int[] unlockLevelsBall;
	
	private int selectedBall;
	private int selectedBackground;
	
	void Awake () {
		instance = this;
		
		// These arrays are replaced in _CheckPP, where the lengths of ballsSmall and backgrounds
		// are passed again as the array sizes.
		ownedBalls = new bool[ballsSmall.Length];
		ownedBackgrounds = new bool[backgrounds.Length];
		
		_CheckPP();
		
		// Unlock level for each ball index; for example, ball 2 needs level 15, and ball 0 needs
		// level 0, so it is unlocked whenever the max is at least 0.
		unlockLevelsBall = new int[11] {0, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55};
	}
	
	void _CheckPP () {
		if(!CryptoPlayerPrefs.HasKey("SelectedBall")) {
			_SaveToPP("SelectedBall", 0);
			selectedBall = 0;
		} else {
			// An existing value is read and written back, which also calls Save.
			_SaveToPP("SelectedBall", CryptoPlayerPrefs.GetInt("SelectedBall", 0));
			selectedBall = CryptoPlayerPrefs.GetInt("SelectedBall", 0);
		}
		
		if(!CryptoPlayerPrefs.HasKey("SelectedBackground")) {
			_SaveToPP("SelectedBackground", 0);
			selectedBackground = 0;
		} else {
			_SaveToPP("SelectedBackground", CryptoPlayerPrefs.GetInt("SelectedBackground", 0));
			selectedBackground = CryptoPlayerPrefs.GetInt("SelectedBackground", 0);
		}
		
		ownedBalls = CryptoPlayerPrefsX.GetBoolArray("ownedBalls",false,ballsSmall.Length);
		ownedBackgrounds = CryptoPlayerPrefsX.GetBoolArray("ownedBackgrounds",false,backgrounds.Length);
		
		// The first ball and background are set to owned after loading, so even a fresh save has
		// an owned item at the default selection of 0.
		ownedBalls[0] = true;
		ownedBackgrounds[0] = true;
		
	}
	
	void _SaveToPP (string id, int value) {
		CryptoPlayerPrefs.SetInt(id, value);
		CryptoPlayerPrefs.Save();
	}
	
	void _SaveToPPArray (string id, bool[] value) {
		CryptoPlayerPrefsX.SetBoolArray(id, value);
	}
	
	public static void SetBackground (int index) {
		instance._SetBackground(index);
	}
	
	/// <summary>
	/// Applies the material to the game background at once, then refreshes the shop buttons so that
	/// Select becomes Selected.
	/// </summary>
	void _SetBackground (int index) {
		gameBackgroundTexture.material = backgrounds[index];
		selectedBackground = index;
		_SaveToPP("SelectedBackground", selectedBackground);
		CustomizeBackground.ChangeBuyButtonState();
	}
	
	public static void SetBallPanelPlay (int index){
		instance._SetBallPanelPlay(index);
	}
	
	/// <summary>
	/// Unlike _SetBall, this changes only the saved selection and the slot display, not the game
	/// ball sprite.
	/// </summary>
	void _SetBallPanelPlay (int index) {
		selectedBall = index;
		_SaveToPP("SelectedBall", selectedBall);
		
		BallSlots.SetBallSlots();
	}
	
	public static void SetBall (int index) {
		instance._SetBall(index);
	}

	void _SetBall (int index) {
		gameBallSprite.sprite2D = ballsSmall[index];
		selectedBall = index;
		_SaveToPP("SelectedBall", selectedBall);
		CustomizeBall.ChangeBuyButtonState(false);
	}
	
	public static void BoughtBall (int index) {
		instance._BoughtBall(index);
	}
	
	void _BoughtBall (int index) {
		ownedBalls[index] = true;
		// The points are saved in the same call as the ownership array, so a purchase's score and
		// ownership are written together.
		ScoreManager.SaveNewScoreToPP();
		_SaveToPPArray("ownedBalls", ownedBalls);
	}
	
	public static void BoughtBackground (int index) {
		instance._BoughtBackground(index);
	}
	
	void _BoughtBackground (int index) {
		ownedBackgrounds[index] = true;
		ScoreManager.SaveNewScoreToPP();
		_SaveToPPArray("ownedBackgrounds", ownedBackgrounds);
	}
	
	public static bool isBallOwned (int index) {
		return instance.ownedBalls[index];
	}
	
	public static bool isBackgroundOwned (int index) {
		return instance.ownedBackgrounds[index];
	}
	
	public static bool isBallUnlocked (int index) {
		return instance._isBallUnlocked(index);
	}
	
	/// <summary>
	/// Example: with a max level of 20, balls 0 to 3 (levels 0 to 20) are unlocked and ball 4
	/// (level 25) is not.
	/// </summary>
	bool _isBallUnlocked (int index) {
		if(unlockLevelsBall[index]<=GameLevelManager.GetUnlockedLevelMax()) {
			return true;
		} else {
			return false;
		}
	}
	
	public static bool isBallSelected (int index) {
		if(index == instance.selectedBall) {
			return true;
		} else {
			return false;
		}
	}
	
	public static bool isBackgroundSelected (int index) {
		if(index == instance.selectedBackground) {
			return true;
		} else {
			return false;
		}
	}
	
	public static int[] GetUnlockLevelsBall () {
		return instance.unlockLevelsBall;
	}
	
	public static int GetUnlockLevelForBall (int index) {
		return instance.unlockLevelsBall[index];
	}
	
	public static Material GetCurrentBackground () {
		return instance.backgrounds[instance.selectedBackground];
	}

	public static int GetSelectedBallIndex () {
		return instance.selectedBall;
	}
	
	public static int GetSelectedBackgroundIndex () {
		return instance.selectedBackground;
	}
	
	public static Sprite GetSelectedBallSprite () {
		return instance.ballsSmall[instance.selectedBall];
	}
	
	public static Color GetSelectedBallHaloColor () {
		return instance.ballColorHalo[instance.selectedBall];
	}
	
	public Color[] GetColorBalls () {
		return ballColorHalo;
	}
	
	public bool[] GetOwnedBalls () {
		return ownedBalls;
	}
	
	public int GetSelectedBall () {
		return selectedBall;
	}
}
