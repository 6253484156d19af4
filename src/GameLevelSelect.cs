using UnityEngine;
using System.Collections;

// Each level selection button has its own script. Each button also has an
// index in the GameLevelSelectManager script. This one script which houses
// OnClick functionality for all of the buttons and does different actions
// depending on the value of the index.
public class GameLevelSelect : MonoBehaviour {
	// index of level which corresponds to the global index in the game levels table
    public int levelIndex;
    public SpriteRenderer levelSprite;


    // Per button, you can specify the level index.
    private void OnClick()
    {
        // User levels skip the unlock check: any non-negative index is playable, and the
        // achievement is granted on every such click.
        if(GameLevelManager.IsPlayingUserLevels())
        {
            if (levelIndex >= 0)
            {
                MenuManager.ButtonClicked("LevelSelection");
                BlocksManager.ForceInitLevel(levelIndex);
                Singleton<AchievementManager>.Instance.CompleteAchievement(AchievementManager.Achievements.PlayAUserLevel);
            }
        }  
        else
        {
            // Bundled levels play only when the index is set and no higher than the highest
            // unlocked level; -1 marks a locked slot and does nothing.
            if ((GameLevelManager.GetUnlockedLevelMax() >= levelIndex) && (levelIndex >= 0))
            {
                MenuManager.ButtonClicked("LevelSelection");
                BlocksManager.ForceInitLevel(levelIndex);
            }
            else if (levelIndex == -1)
            {
            }
        }
    }

    public void SetLevelThumbnail(Sprite levelT)
    {
        // The thumbnail shrinks away first, and the sprite is swapped at 0.12 s, just as the 0.12
        // s shrink tween ends, so the change is not seen.
        levelSprite.gameObject.GetComponent<LevelSelectionImagesTween>().TweenImageReverse();
        StartCoroutine(_ChangeSprite(levelT));
    }

    private IEnumerator _ChangeSprite(Sprite levelT)
    {
        yield return new WaitForSeconds(0.12f);

        levelSprite.sprite = levelT;
    }
}
