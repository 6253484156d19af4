/*
 * Shows the coins gained in the current level as a plus-prefixed number, starting at +0; the
 * static updater relies on the instance set in Awake.
 */
using UnityEngine;

public class CoinLabelCoinGainedAtLevel : MonoBehaviour {
	public static CoinLabelCoinGainedAtLevel instance;
	
	public UILabel coinLabel;
	
	void Awake () {
		instance = this;
	}
	
	void Start () {
		_UpdateCoinLabel(0);
	}
	
	public static void UpdateCoinLabel (int point) {
		instance._UpdateCoinLabel(point);
	}
	
	void _UpdateCoinLabel (int point) {
		coinLabel.text = "+" + point.ToString();
	}
}
