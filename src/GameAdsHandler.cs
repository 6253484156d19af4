/*
 * Keeps the most recently awakened instance in a static field and has no other behaviour.
 */
using UnityEngine;

public class GameAdsHandler : MonoBehaviour {

	public static GameAdsHandler instance;

	public GameAdsHandler () {

	}

	private void Awake(){
		instance = this;
	}

	void Start () {
	}
}
