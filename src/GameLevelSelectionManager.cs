using UnityEngine;

// Singleton of the Game Level Selection Menu
// Level Numbers are based on the total index, not the chapter number of the
// levels. This is done particularly so that in the case the SAME 
// GameLevelSelectionMenu object is used for MULTELE levels maps in the future,
// has to start from 0 instead of 12...

// Also, if there is a details/preview panel that needs to be added per
// level selection, you just get level with a new index. It would be easier
// for future purposes like that.

// This script provides a template of each button's description.
public class GameLevelSelectionManager : MonoBehaviour {
    public static GameLevelSelectionManager instance;
    private int chapter;
    private int chapterMax;
    private int levelMax;

    // Panels to display to go back and forth between chapters.
    public GameObject chapterSelectorNext;
    public GameObject chapterSelectorPrevious;

    // Thumbnails per level in jpg and a default "lock" thumbnail if currently
    // a chapter's level index is not yet unlocked.
    public Sprite levelThumbnailLocked;
    public Sprite[] levelThumbnails;

	// Level Selector buttons.
	public GameLevelSelect[] levelSelector;

    //// Marks per level
    public GameObject markLevelSelectionPrefab;
    public Sprite markLevelSelection;
    public Sprite markLevelSelectionCurrent;
    private SpriteRenderer[] marks;
    private float markStartingPointX;
    private float markSpace = 0.055f;

    private void Awake() {
        instance = this;
    }

    private void OnEnable() {
        SetUp();
    }

    private void SetUp() {
        // calculate the number of chapters.
        chapterMax = Mathf.CeilToInt(GameLevelManager.levelCount / 12f - 1);

        // create marks
        marks = marks ?? new SpriteRenderer[chapterMax + 1];
        _CreateMarks();

        // Read on every enable, so levels unlocked since the last visit show up when the menu
        // reopens.
        levelMax = GameLevelManager.GetUnlockedLevelMax();

		_UpdateLevelSelectors();
    }

    private void _CreateMarks() {
        // Marks are created only once; OnEnable runs again on every reopen, and this check keeps
        // it from spawning a second row.
        if (!marks[0]) {
            // chapterMax + 1 is never 0 here, so the else branch always sets the start point.
            if ((chapterMax + 1) == 0) {
                // this works for 3 marks
                markStartingPointX = -1 * (markSpace/2 + (chapterMax-2f)/2f * markSpace);
            } else {
                // this works for 2 marks
                markStartingPointX = -1 * (chapterMax/2f) * markSpace;
            }
          
            for (int i = 0; i <= chapterMax; i++) {
                marks[i] = (Instantiate(markLevelSelectionPrefab, new Vector3(markStartingPointX + i * markSpace,
                        -0.64f, -0.2f), Quaternion.identity) as GameObject).GetComponent<SpriteRenderer>();
                marks[i].transform.parent = transform;
            }
        } 

        _UpdateMarks();
    }

    private void _UpdateMarks() {
        for (int i = 0; i <= chapterMax; i++) {
            marks[i].sprite = markLevelSelection;
        }

        // chapter stays between 0 and chapterMax, so this index is always inside marks.
        marks[chapter].sprite = markLevelSelectionCurrent;
    }
    
    // Functions for the NEXT and PREVIOUS chapter buttons.

    public static bool ChapterNext() {
        return instance._ChapterNext();
    }

    private bool _ChapterNext() {
        // Returns false at the last chapter, so callers can skip the sound and flip effect.
        if (chapter < chapterMax) {
            chapter++;
            _UpdateLevelSelectors();
            return true;
        }

        return false;
    }

    public static bool ChapterPrevious() {
        return instance._ChapterPrevious();
    }

    private bool _ChapterPrevious() {
        if (chapter > 0) {
            chapter--;
            _UpdateLevelSelectors();
            return true;
        }

        return false;
    }

	// Per user defined level range, update the thumbnail pictures.
	private void _UpdateLevelSelectors() {
        _UpdateMarks();

        // Manage the chapter's buttons and thumbnails
		for(int i = 0; i < levelSelector.Length; i++) {
            // Indexes should start from 0, 12, 24, 36...
            int trueLevel = 12 * chapter + i;

            // Check if previous index is locked.
            if (trueLevel <= levelMax) {
                // trueLevel <= levelMax, so this read is inside levelThumbnails as long as the
                // array covers every unlocked level.
                levelSelector[i].levelIndex = trueLevel;
                levelSelector[i].SetLevelThumbnail(levelThumbnails[trueLevel]);
            }
            else {
                // -1 makes the button's OnClick do nothing for a locked slot.
                levelSelector[i].levelIndex = -1;
                // set the thumbnails
                levelSelector[i].SetLevelThumbnail(levelThumbnailLocked);
            }
        }

        // Manage the nav buttons
        if (chapter == 0) {
            // Navigation buttons are hidden at either end, so the player cannot step past chapter
            // 0 or chapterMax.
            chapterSelectorPrevious.SetActive(false);
        } else {
            chapterSelectorPrevious.SetActive(true);
        }

        if (chapter == chapterMax) {
            chapterSelectorNext.SetActive(false);
        } else {
            chapterSelectorNext.SetActive(true);
        }
	}
}
