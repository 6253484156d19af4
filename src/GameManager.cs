using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour { 
    private static GameManager instance;
    // Coins
    public GameObject completeLevelPanel;
    private int coinGainedAtLevel;
    private int coinGainedAtLevelCurrent;
    private int blockBreakedAtLevel;
    private int blockBreakedAtLevelCurrent;

	// Block Break Rate
    private int[] blockBreakedBySecond;
    private int blockBreakRate;
    public static GameManager Instance { get { return instance; } }

    // Player
    public GameObject player;

	// Block Count
    public int blockCount;

    private float lastTime;                   //The last time a block was broken
    private float timeInterval = 1f;          //How often the rate will update


    private void Awake() 
	{
        // The first instance wins, but every copy still subscribes to the game events below.
        if (instance == null)
        {
            instance = this;
        }
        EventManager.GameStart += ResetGame;
        EventManager.GameOver += StopTime;
    }

    void OnEnable() 
	{
		// set the block count
		_GetBlockCount();
    }

    private void Start() 
	{
        lastTime = Time.time;
        // Four one-second buckets; bucket 3 is the current second.
        blockBreakedBySecond = new int[4]; //breaks * timeInterval = breaks per second
        blockBreakedAtLevel = 0;

		// set the block count
		_GetBlockCount();
    }

    private void Update() 
	{
        // Once per timeInterval the buckets shift left and the oldest count is dropped, so the
        // rate covers about the last four seconds.
        if (lastTime + timeInterval < Time.time)
        {
            lastTime = Time.time;
            blockBreakedBySecond[0] = blockBreakedBySecond[1];
            blockBreakedBySecond[1] = blockBreakedBySecond[2];
            blockBreakedBySecond[2] = blockBreakedBySecond[3];
            blockBreakedBySecond[3] = 0;
            calculateBlockBreakRate();
        }
    }

    public static void CoinGainedAtLevel(int gain) 
	{
        // Both totals grow together: the first is the whole run, the second resets when the Next
        // button is pressed on the completion panel.
        instance.coinGainedAtLevel = instance.coinGainedAtLevel + gain;
        instance.coinGainedAtLevelCurrent = instance.coinGainedAtLevelCurrent + gain;
    }

	// Retruns amount of score at level.
	public static int GetCoinGainedAtLevel() {
		return instance.coinGainedAtLevel;
	}

	// Retruns amount of score at level.
	public static int GetCoinGainedAtLevelCurrent() {
		return instance.coinGainedAtLevelCurrent;
	}

    public static int GetBlockBreakedAtLevel() 
	{
    	if (instance) {
    		return instance.blockBreakedAtLevel;	
    	}

    	return 0;
    }
    
    public static int GetBlockBreakedAtLevelCurrent() 
	{
    	if (instance) {
    		return instance.blockBreakedAtLevelCurrent;	
    	}

    	return 0;
    }

    //Retrieves the number of blocks being spawned in.
    public static void GetBlockCount() 
	{
        instance._GetBlockCount();
    }

    //Sets the blockCount
    private void _GetBlockCount() 
	{
		// Ask the Level Manager the amount of blocks per level in the level 
		// table class. (LevelSelect contains the table values)
		// This is because the levels are the first 12 levels.
        blockCount = GameLevelManager.GetBlockCountForLevel();
    }

    //Stops the time.
	private void StopTime() 
	{
        // Freezes everything driven by scaled time until timeScale is set back.
        Time.timeScale = 0;
    }

    //Sets gravity back to default
    private void ResetGame() 
	{
        // Keeps gravity's strength but points it straight down again, undoing any earlier change
        // to its direction.
        Physics.gravity = Vector3.down * Physics.gravity.magnitude;
    }

    public static void ResetBlockBreakRate() 
	{
        instance._ResetBlockBreakRate();
    }
    private void _ResetBlockBreakRate() 
	{
        blockBreakRate = 0;
    }

    private void calculateBlockBreakRate() 
	{
        blockBreakRate = 0;
        for (int i = 0; i < 4; i++)
        {
            blockBreakRate += blockBreakedBySecond[i];
        }
    }

    public static void ResetGainedAtLevelValues() 
	{
    	// just to be safe.
    	if (instance) {
        	instance._ResetGainedAtLevelValues();
        }
    }
    private void _ResetGainedAtLevelValues() 
	{
        blockBreakedAtLevel = 0;
        coinGainedAtLevel = 0;
        blockBreakedAtLevelCurrent = 0;
        coinGainedAtLevelCurrent = 0;
    }

	// Static function to be called globally by objects whenever a block is 
	// hit.
    public static void BlockBreaked()
    {
        instance._BlockBreaked();
    }

	// Only happens at game scene. Because this script is not found in menu.
	// All values increment for scoring purposes. Rests for next chapter
	// scoring purposes. Drecrement the total blocks of a chapter.
    private void _BlockBreaked()
    {
        // The rate is recomputed before this break is counted, so it lags one break behind.
        calculateBlockBreakRate();
        blockBreakedBySecond[3]++;
        blockBreakedAtLevel++;
        blockBreakedAtLevelCurrent++;
        // Every block is worth a fixed 10 coins.
        coinGainedAtLevel = coinGainedAtLevel + 10;
        coinGainedAtLevelCurrent = coinGainedAtLevelCurrent + 10;
        blockCount--;

        // Completes only while playing, so a break during a level change or game over does not
        // save results twice.
        if (blockCount <= 0 && GameStateManager.GetGameState() == GameStateManager.State.playing) {
            ScoreManager.AddNewBlocksBreakedToPP(GetBlockBreakedAtLevelCurrent(), false);
            ScoreManager.AddTotalScoreToPP(GetCoinGainedAtLevelCurrent());
            _SendLevelTimeData();
            _CompleteLevel();
        }     
    }

	// Sends Time to website
	private void _SendLevelTimeData() {
		int gameType;
		if (GameLevelManager.IsPlayingUserLevels()) {
			// 2 marks a user level and 1 a bundled one when the time is sent.
			gameType = 2;
		}
		else {
			gameType = 1;
		}
		WebLevelTimeSender.GetLevelCompleteTime(GameLevelManager.GetCurrentLevelIndex(), gameType, GameTimeManager.GetTimeElapsed());
	}

	// Called when the Level ends (blockCount = 0)
	public static void CompleteLevel() {
		instance._CompleteLevel();
	}

	// If !panel is active, make it active, and run the complete LEVEL 
	// procedure.
	private void _CompleteLevel() {
		// The active check keeps a second finish, from here or from CheckIfNextLevel, from
		// restarting the panel.
		if (!completeLevelPanel.activeInHierarchy) {
			// So spawn block doesn't run
			PlayerBehaviour.InitializingLevel(true);
			GameStateManager.LevelChangingState();
			GameTimeManager.ShouldCountDown(false);
			completeLevelPanel.SetActive(true);
			TweenPosition.Begin(completeLevelPanel, 0.6f, new Vector3(0, 0, -300));
		}
	}
	
	// After clicking NEXT Level button in COMPLETE LEVEL panel
	public static void CompleteLevelNextButton() {
		instance._CompleteLevelNextButton();
	}	
	private void _CompleteLevelNextButton() 
	{
		// Only the per-level values reset; the run totals keep growing.
		blockBreakedAtLevelCurrent = 0;
        coinGainedAtLevelCurrent = 0;
		StartCoroutine(hideCompleteLevelPanel());
    }

	// Set the level panel away
	private IEnumerator hideCompleteLevelPanel() {
		TweenPosition.Begin(completeLevelPanel, 0.6f, new Vector3(0, 800, -300));
		// The next level starts 0.2 s into the 0.6 s slide-out, while the panel is still moving
		// off screen.
		yield return new WaitForSeconds(0.2f);
		_NextLevel();
		yield return new WaitForSeconds(0.4f);
		// Parks the panel below the screen so the next completion slides it up from there.
		completeLevelPanel.transform.localPosition = new Vector3(0, -700, -300);
		yield return new WaitForSeconds(0.2f);
		completeLevelPanel.SetActive(false);
		BlockBreakEffectsHandler.SetCompleteLevelEffect(false);
	}

	// After clicking next level, initialize the next level
	private void _NextLevel() {
		GameLevelManager.NextLevel();
        BlocksManager.InitLevel();
        _GetBlockCount();
	}

	// In the case that you break the LAST block with the Projectile, this function
	// is called globally to self-activate the COMPLETE LEVEL panel.
	public static void CheckIfNextLevel() {
		instance._CheckIfNextLevel();
	}
	private void _CheckIfNextLevel() {
		// Same guard as in _BlockBreaked, for a last block cleared by the projectile.
		if (blockCount <= 0 && GameStateManager.GetGameState() == GameStateManager.State.playing) {
            _CompleteLevel();
        }
	}

	// The number of blocks per second cleared as of 4 seconds ago. Used for effects
	// and such
	public static int GetBlockBreakRate() 
	{
		if (instance) {
    		return instance._GetBlockBreakRate();	
    	}

    	// -1 means no GameManager exists, so callers can tell that apart from a real zero rate.
    	return -1;
    }
    
    private int _GetBlockBreakRate() 
	{
        return blockBreakRate;
    }

	// With the LEVEL CHANGE, return the blocks left.
    public static int GetBlockLeft() 
	{
        return instance.blockCount;
    }
}
