/*
 * Empty component with only a constructor and no state or behaviour.
 */
using UnityEngine;

public class SocialScoreManager : MonoBehaviour {

	public SocialScoreManager () {
	}
}
