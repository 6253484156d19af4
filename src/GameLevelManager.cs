/*
 * Keeps 60 built-in and 140 user-made block-grid levels, tracks which one is being played and how
 * far the player has unlocked, and saves the current index and unlock limit through
 * CryptoPlayerPrefs. Awake registers the single instance, calls _ImportLevels and restores saved
 * progress, and Start then turns the unlock limits into per-level flags. Other scripts call the
 * static wrappers, which forward to the private instance methods. One levelCurrent index serves
 * both level sets, chosen by isPlayingUserLevels, and the block-count routine also clamps that
 * index. LoadNextLevel runs a timed coroutine that shows the level pane, resets sound, bonuses and
 * timer, rebuilds the arena and then saves progress.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using LitJson;

public partial class GameLevelManager : MonoBehaviour
{

    /// <summary>
    /// Built-in levels are indexed 0 to 59; the time-limit and next-level code treat levelCount - 1
    /// as the last valid index.
    /// </summary>
    public const int levelCount = 60;
    public const int userLevelCount = 140;

    int levelUnlockedMax;
    int levelBlockCount;
    /// <summary>
    /// One 2D grid per built-in level, indexed [levelCurrent][i, j]; block counting scans the first
    /// 14 by 22 cells and counts any value of 1 or more as a block.
    /// </summary>
    int[][,] levels;
    bool[] isLevelUnlocked;
    int[] levelTimes;

    int userLevelUnlockedMax;
    int userLevelBlockCount;
    int[][,] userLevels;
    bool[] isUserLevelUnlocked;
    int[] userLevelTimes;
    string[] userLevelDesigners;

    /// <summary>
    /// Set in Awake; every static wrapper dereferences it, so calling one before this object's
    /// Awake has run throws a NullReferenceException.
    /// </summary>
    private static GameLevelManager instance;
    public bool isPlayingUserLevels;
    /// <summary>
    /// Zero-based index shared by both level sets; isPlayingUserLevels decides whether it indexes
    /// levels or userLevels.
    /// </summary>
    int levelCurrent;


	void Awake()
	{
	    
		instance = this;
		// _PPInit reads the grids through _SetLevel, so the import has to run before it.
		_ImportLevels();
		_PPInit();
		// Re-reads the saved level, which replaces any clamp _PPInit applied to levelCurrent.
		levelCurrent  = CryptoPlayerPrefs.GetInt("level", 0);
	}

    void Start()
    {
        SetUnlockedLevels();
        SetUnlockedUserLevels();
    }


    void _PPInit()
    {
        // levelUnlockedMax still holds its default 0 here, so the block count inside _SetLevel
        // clamps levelCurrent to 0; the next line sets it back to the saved value.
        _SetLevel(CryptoPlayerPrefs.GetInt("level", 0));
        _SaveLevelToPP(CryptoPlayerPrefs.GetInt("level", 0));
        _SavelevelUnlockedMaxToPP(CryptoPlayerPrefs.GetInt("levelUnlockedMax", 0));
        // Always stores userLevelCount, so every user level counts as unlocked.
        _SaveUserLevelUnlockedMaxToPP();
        // Keeps the index within the unlock limit, e.g. saved level 7 with levelUnlockedMax 5
        // gives 5.
        if (levelCurrent >= levelUnlockedMax)
        {
            levelCurrent = levelUnlockedMax;
        }
    }

    public static void SavelevelUnlockedMaxToPP()
    {
        // Writes the current index as the new limit, even when it is lower than the previous
        // limit.
        instance._SavelevelUnlockedMaxToPP(instance.levelCurrent);
    }

    void _SavelevelUnlockedMaxToPP(int level)
    {
        levelUnlockedMax = level;
        CryptoPlayerPrefs.SetInt("levelUnlockedMax", levelUnlockedMax);
        CryptoPlayerPrefs.Save();
    }

    void _SaveUserLevelUnlockedMaxToPP()
    {
        userLevelUnlockedMax =  userLevelCount;
        CryptoPlayerPrefs.SetInt("userLevelUnlockedMax", userLevelCount);
        CryptoPlayerPrefs.Save();

    }

    public static void SaveLevelToPP()
    {
        instance._SaveLevelToPP(instance.levelCurrent);
    }

    void _SaveLevelToPP(int level)
    {
        levelCurrent = level;
        CryptoPlayerPrefs.SetInt("level", levelCurrent);
        CryptoPlayerPrefs.Save();
    }

    /// <summary>
    /// Marks indexes 0 through levelUnlockedMax inclusive, e.g. a limit of 3 unlocks four levels;
    /// flags already true are never cleared.
    /// </summary>
    void SetUnlockedLevels()
    {
        for (var i = 0; i < levelCount; i++)
        {
            if (i <= levelUnlockedMax)
            {
                isLevelUnlocked[i] = true;
            }
        }
    }

    void SetUnlockedUserLevels()
    {
        for (var i = 0; i < userLevelCount; i++)
        {
            if (i <= userLevelUnlockedMax)
            {
                isUserLevelUnlocked[i] = true;
            }
        }
    }

    void _SaveUserLevelToPP(int level)
    {
        levelCurrent = level;
        CryptoPlayerPrefs.SetInt("userlevel", levelCurrent);
        CryptoPlayerPrefs.Save();
    }

    


    //
    // LEVEL MANAGEMENT
    //
    public static void LoadNextLevel()
    {
        instance.StartCoroutine(instance._LoadNextLevel());
    }

    /// <summary>
    /// Timeline: the pane slides in and stays for 2 seconds, the arena is rebuilt and the pane
    /// slides out, 0.4 seconds later the timer and play state start, then after 0.5 seconds
    /// progress is saved, and 0.3 seconds later nextLevelPane is hidden.
    /// </summary>
    IEnumerator _LoadNextLevel()
    {
        if (isPlayingUserLevels)
        {
            UserLevelDesignerName.SetActive(true);
            UserLevelDesignerNameLabel.text = userLevelDesigners[levelCurrent];
        }
        else
        {
            UserLevelDesignerName.SetActive(false);

            // levelCurrent is zero-based, so index 1 is the second level and index 14 the
            // fifteenth.
            if (levelCurrent >= 1)
            {
                // 2nd level is completed
                AchievementManager.Instance.CompleteAchievement(AchievementManager.Achievements.ReachLevel2);
            }
            if (levelCurrent >= 14)
            {
                // 15th level is completed
                AchievementManager.Instance.CompleteAchievement(AchievementManager.Achievements.ReachLevel15);
            }


        }


        _HandleTutorial();
        nextLevelPane.SetActive(true);
        GameTimeManager.ShouldCountDown(false);
        ScoreManager.SaveNewScoreToPP();
        GameManager.GetBlockCount();
        BlocksManager.DeleteBonusBlocks();
        SoundAnalyzer.DisableSlowMo();
        _GetBlockCountForLevel();
        _DestroyMiniballs();
        SoundManager.SetSounds(false);
        SoundManager.ResetSoundAudioClips();
        SoundManager.SetRandomSoundSet();
        SoundManager.SetSounds(true);
        GameStateManager.LevelChangingState();
        PlayerBehaviour.InitializingLevel(true);
        levelPaneUnlockedBonuses.Activate(levelCurrent);
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            // The shown number is one-based, e.g. index 0 is displayed as level 1.
            levelPaneText.text = (levelCurrent + 1) + ". Bölüm";
        }
        else
        {
            levelPaneText.text = "LEVEL " + (levelCurrent + 1);
        }
        levelPane = TweenPosition.Begin(levelPane.gameObject, 0.5f, new Vector3(0, 0, -300));
        yield return new WaitForSeconds(2);
        BlocksManager.DeleteBonusBlocks();
        PlayerBehaviour.ResetBonuses();

        BlocksManager.CreateArena();
        
        levelPane = TweenPosition.Begin(levelPane.gameObject, 0.6f, new Vector3(0, 800, -300));
        SoundAnalyzer.DisableSlowMo();
        GameTimeManager.ResetTimeLimitForLevel();
        yield return new WaitForSeconds(0.4f);

        GameTimeManager.GetTimeLeftForLevel();
        GameTimeManager.ShouldCountDown(true);
        GameStateManager.PlayState();

        PlayerBehaviour.InitializingLevel(false);
        yield return new WaitForSeconds(0.5f);
        // Parks the pane below the screen so the next slide-in starts from there.
        levelPane.transform.localPosition = new Vector3(0, -650, -300);
        // Recounts blocks, which may also clamp levelCurrent to the unlock limit.
        _SetLevel(levelCurrent);

        if(isPlayingUserLevels)
        {
            _SaveUserLevelToPP(levelCurrent);
            if (userLevelUnlockedMax < levelCurrent)
            {
                userLevelUnlockedMax = levelCurrent;
                _SaveUserLevelToPP(userLevelUnlockedMax);
                SetUnlockedUserLevels();
            }
        }
        else
        {
            _SaveLevelToPP(levelCurrent);
            // Raises and saves the unlock limit only when the player has moved past it, then
            // refreshes the flags.
            if (levelUnlockedMax < levelCurrent)
            {
                levelUnlockedMax = levelCurrent;
                _SaveLevelToPP(levelUnlockedMax);
                SetUnlockedLevels();
            }
        }
        yield return new WaitForSeconds(0.3f);
        nextLevelPane.SetActive(false);

    }
    private void _HandleTutorial()
    {
        // will show tutorial when playing regural levels and when playing 1. and 2. levels
        if (!isPlayingUserLevels)
        {
            // Only the first two built-in levels turn the tutorial on; every other built-in level
            // turns it off, and user levels leave it unchanged.
            if (levelCurrent == 0 || levelCurrent == 1)
            {
                TutorialScript.ToggleTutorial(true, levelCurrent);
            }
            else
            {
                TutorialScript.ToggleTutorial(false, levelCurrent);
            }
        }
    }
    public static int GetBlockCountForLevel()
    {
        return instance._GetBlockCountForLevel();
    }

    /// <summary>
    /// Clamps levelCurrent to the unlocked maximum for the active set, then counts the cells of
    /// value 1 or more and stores the result in levelBlockCount as well as returning it.
    /// </summary>
    int _GetBlockCountForLevel()
    {
        if (isPlayingUserLevels)
        {
            if (levelCurrent >= userLevelUnlockedMax)
            {
                levelCurrent = userLevelUnlockedMax;
            }
            if (levelCurrent > userLevelCount)
            {
                levelCurrent = userLevelCount - 1;
            }
        }
        else
        {
            if (levelCurrent >= levelUnlockedMax)
            {
                levelCurrent = levelUnlockedMax;
            }
            if (levelCurrent > levelCount)
            {
                levelCurrent = levelCount - 1;
            }
        }
        levelBlockCount = 0;
        // E.g. a grid with 30 cells set to 1 and the rest 0 gives 30; each grid must have at least
        // 14 by 22 cells.
        for (var i = 0; i < 14; i++)
        {
            for (var j = 0; j < 22 ; j++)
            {
                if (isPlayingUserLevels)
                {
                    if (userLevels[levelCurrent][i, j] >= 1)
                    {
                        levelBlockCount++;
                    }
                }
                else
                {
                    if (levels[levelCurrent][i, j] >= 1)
                    {
                        levelBlockCount++;
                    }
                }                
            }
        }

        return levelBlockCount;
    }

    public static int GetTimeLimitForLevel()
    {
        return instance._GetTimeLimitForLevel();
    }

    /// <summary>
    /// Clamps the index to the last level of the active set before reading its time, e.g. index 65
    /// in built-in mode becomes 59.
    /// </summary>
    int _GetTimeLimitForLevel()
    {
        if (isPlayingUserLevels)
        {
            if (levelCurrent > userLevelCount -1)
            {
                levelCurrent = userLevelCount -1;
            }
            return userLevelTimes[levelCurrent];
        }
        else
        {
            if (levelCurrent > levelCount -1)
            {
                levelCurrent = levelCount -1;
            }
            return levelTimes[levelCurrent];
        }
    }

    public static void LoadLevel(int level)
    {
        instance._LoadLevel(level);
    }

    void _LoadLevel(int level)
    {
        
    }

    public static void SetLevel(int Level)
    {
        instance._SetLevel(Level);
    }
    /// <summary>
    /// Callers rely on the recount below, so levelBlockCount always matches the new index.
    /// </summary>
    void _SetLevel(int level)
    {
        // set current level
        levelCurrent = level;
        _GetBlockCountForLevel();
        
    }

    public static int GetCurrentLevelIndex()
    {
        return instance._GetCurrentLevelIndex();
    }

    int _GetCurrentLevelIndex()
    {
        return levelCurrent;
        
    }

    public static void NextLevel()
    {
        instance._NextLevel();
    }

    /// <summary>
    /// Advances one level unless already on the last; only built-in play raises and saves the
    /// unlock limit here, and the recount may clamp the new index.
    /// </summary>
    void _NextLevel()
    {
        if (isPlayingUserLevels)
        {
            if (levelCurrent < userLevelCount-1)
            {
                levelCurrent++;
                _GetBlockCountForLevel();
            }
        }
        else
        {
            if (levelCurrent < levelCount-1)
            {
                levelCurrent++;
                if (levelUnlockedMax < levelCurrent)
                {
                    _SavelevelUnlockedMaxToPP(levelCurrent);
                }
                _GetBlockCountForLevel();
            }

        }
    }

    public static int GetUnlockedLevelMax()
    {
        return instance.levelUnlockedMax;
    }

    public static int GetUnlockedUserLevelMax()
    {
        return instance.userLevelUnlockedMax;
    }


    public static int[,] GetCurrentLevel()
    {
        return instance._GetCurrentLevel();
    }

    /// <summary>
    /// Returns the stored grid array itself, not a copy.
    /// </summary>
    int[,] _GetCurrentLevel()
    {
        if (isPlayingUserLevels)
        {
            return userLevels[levelCurrent];
        }
        else
        {
            return levels[levelCurrent];
        }
    }

    public static int[,] GetLevelWithIndex(int index)
    {
        return instance._GetLevelWithIndex(index);
    }

    /// <summary>
    /// In built-in mode a locked index falls back to the highest unlocked grid, e.g. limit 4 and
    /// index 10 return levels[4]; an index of 60 or more returns the last grid, while user mode
    /// indexes userLevels directly.
    /// </summary>
    int[,] _GetLevelWithIndex(int index)
    {
        if (isPlayingUserLevels)
        {
            return userLevels[index];
        } 
        else if (index < levelCount)
        {

            if (index <= levelUnlockedMax)
            {
                return levels[index];
            }
            else
            {
                return levels[levelUnlockedMax];
            }
        }
        else
        {
            return levels[levelCount -1];
        }

    }

    public static void SetIsPlayingUserLevel(bool isUserLevels)
    {
        instance.isPlayingUserLevels = isUserLevels;
    }

    public static bool IsPlayingUserLevels()
    {
        return instance.isPlayingUserLevels;
    }

    public static void DestroyMiniballs()
    {
        instance._DestroyMiniballs();
    }

    void _DestroyMiniballs()
    {
        // Unity returns only active objects for a tag, so miniballs hidden here are not found
        // again on later calls.
        GameObject[] miniballs = GameObject.FindGameObjectsWithTag("Miniball");
        for (var i = 0; i < miniballs.Length ; i++)
        {
            miniballs[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shown for the whole level transition and hidden at the end of the coroutine.
    /// </summary>
    public GameObject nextLevelPane;
    public TweenPosition levelPane;
    public UnlockedBonusAtLevel levelPaneUnlockedBonuses;

    public UILabel levelPaneText;

    /// <summary>
    /// Shown only while user levels are played, with the designer name for the current index.
    /// </summary>
    public GameObject UserLevelDesignerName;
    public UILabel UserLevelDesignerNameLabel;
}
