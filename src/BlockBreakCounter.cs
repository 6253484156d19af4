/*
 * Copies GameManager's block-break rate into the attached GUIText every frame.
 */
using UnityEngine;

public class BlockBreakCounter : MonoBehaviour {

	private int blockBreakRate;
	
	public BlockBreakCounter () {
	}
	
	void Update () {
		blockBreakRate = GameManager.GetBlockBreakRate ();
		guiText.text = blockBreakRate.ToString ();
	}
}
