/*
 * On click, calls GameManager's next-level handler and hides this button.
 */
using UnityEngine;

public class CompleteLevelNextButton : MonoBehaviour {
	
	public CompleteLevelNextButton () {
	}
	
	private void OnClick(){
		GameManager.CompleteLevelNextButton ();
		gameObject.SetActive (false);
	}
}
