/*
 * When clicked, asks GameLevelManager to advance to the next level.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour
{

	void OnClick()
    {
        GameLevelManager.NextLevel();
    }

}
