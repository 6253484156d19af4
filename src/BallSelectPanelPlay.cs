/*
 * Handles a tap on a ball slot in the play panel. An owned ball becomes the selection, and an
 * unlocked but unbought ball opens the customize screen on that ball. A locked ball spawns a
 * temporary label that names its unlock level.
 */
using UnityEngine;

public class BallSelectPanelPlay : MonoBehaviour {
	public int ballIndex;
	
	private Vector3 plusZ = new Vector3(0, 0, -2);
	
	void OnClick () {
		
		if(CustomizationHandler.isBallOwned(ballIndex)) {
			CustomizationHandler.SetBallPanelPlay(ballIndex);
		} else if (CustomizationHandler.isBallUnlocked(ballIndex)) {
			MenuManager.ButtonClicked("CustomizeButton");
			MenuManager.ButtonClicked("CustomizeBall");
			CustomizeBall.SetBall(ballIndex);
		} else {
			// The label prefab is loaded by name from Resources on every such click; the spawn
			// position given here is overwritten after parenting.
			GameObject ballLockedInstantiation = (GameObject)Instantiate(Resources.Load("BallLockedLabel"), Vector3.one*5, Quaternion.identity);
			ballLockedInstantiation.transform.parent = transform;
			ballLockedInstantiation.transform.position = transform.position + plusZ;
			ballLockedInstantiation.GetComponent<BallLockedText>().GenerateText(ballIndex);
		}
		
	}
}
