/*
 * Keeps a label showing the current points total, refreshed on Start, on each enable, and by the
 * static UpdateCoinLabel once an instance exists.
 */
using UnityEngine;

public class CoinLabel : MonoBehaviour {
	public static CoinLabel instance;
	public UILabel coinLabel;
	
	void Start () {
		instance = this;
		_UpdateCoinLabel();
	}
	
	void OnEnable () {
		_UpdateCoinLabel();
	}
	
	public static void UpdateCoinLabel () {
		if(instance) {
			instance._UpdateCoinLabel();
		}
	}
	
	void _UpdateCoinLabel () {
		coinLabel.text = ScoreManager.GetPoints().ToString();
	}
}
