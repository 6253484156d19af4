/*
 * Holds the game's play state and time state in a scene singleton and broadcasts every change
 * through two static events. Each public static method forwards to the instance, which sets the
 * field and raises the matching event. For pause, resume, game over and menu it also drives sound,
 * timing, block cleanup or analytics. The instance subscribes its own empty handlers while
 * enabled, so raising an event never meets a null delegate. GetGameState is the only accessor that
 * tolerates a missing instance.
 */
using UnityEngine;

public class GameStateManager : MonoBehaviour {
	public static GameStateManager instance;

    public State gameState;
    public TimeState gameTimeState;

    public delegate void TimeStateEvent(bool isPlay);
	public static event TimeStateEvent TimeStateChange;

    public delegate void GameStateEvent(State gameState);
    public static event GameStateEvent GameStateChange;

    public enum State {
        menu,
        playing,
        gameover,
        levelchanging,
        pause,
        /// <summary>
        /// Returned by GetGameState before any instance exists; no method here assigns it.
        /// </summary>
        NaN
    }

    public enum TimeState {
        paused,
        playing
    }

	private void Awake() {
		// All static methods except GetGameState dereference instance, so they must not run before
		// this Awake.
		instance = this;
	}

    void Start() {
        // Until Start runs, gameState keeps whatever value the Inspector serialized.
        gameState = State.menu;
    }
	
	void OnEnable () {
        // These empty handlers keep both invocation lists non-empty, which the direct event raises
        // below depend on.
        TimeStateChange += HandleTimeChange;
        GameStateChange += HandleGameStateChange;
    }
    void OnDisable () {
        TimeStateChange -= HandleTimeChange;
        GameStateChange -= HandleGameStateChange;
    }

	// Default event handling.
    private void HandleTimeChange(bool isPlay) {
    }

	// Default event handling.
    private void HandleGameStateChange(State gameState) {
    }

	// STATE = TIME_PLAY
    public static void ContinueTime() {
        instance._ContinueTime();
    }
    private void _ContinueTime() {
        gameTimeState = TimeState.playing;
        TimeStateChange(true);
	}

	// STATE = TIME_PAUSE
    public static void PauseTime() {
        instance._PauseTime();
    }
    private void _PauseTime() {
        gameTimeState = TimeState.paused;
        TimeStateChange(false);
	}

	// STATE = GAME_PAUSE
    public static void PauseState() {
        instance._PauseState();
    }
    private void _PauseState() {
        gameState = State.pause;
        GameStateChange(gameState);
		FlurryHandler.SendEvent("Game State: Paused", false);
	}

	// STATE = GAME_PLAY
	public static void PlayState() {
		instance._PlayState();
	}
	private void _PlayState() {
		gameState = State.playing;
		GameStateChange(gameState);
	}
	
	// STATE = GAME_RESUME
    public static void ResumeState() {
        instance._ResumeState();
    }
    /// <summary>
    /// Sets the same state as PlayState, but also refreshes beat volume and turns sounds back on.
    /// </summary>
    private void _ResumeState() {
        gameState = State.playing;
        GameStateChange(gameState);
        SoundManager.UpdateBeatVolume();
		SoundManager.SetSounds(true);
	}

	// STATE = GAME_GAMEOVER
    public static void GameOverState() {
        instance._GameOverState();
    }
    private void _GameOverState() {
        gameState = State.gameover;
        GameStateChange(gameState);
        // Listeners hear about game over first; after that the break rate is zeroed, the game-over
        // sound plays, and other sounds are switched off.
        GameManager.ResetBlockBreakRate();
        SoundManager.UpdateBeatVolume();
        SoundManager.PlayGameOverSound();
        SoundManager.SetSounds(false);
        GameTimeManager.ClearTimeDigits();
		FlurryHandler.SendEvent("Game State: GameOver", false);
	}

	// STATE = GAME_CHANGINGLEVEL
	public static void LevelChangingState() {
		instance._LevelChangingState();
	}
	private void _LevelChangingState() {
		gameState = State.levelchanging;
		GameStateChange(gameState);
	}

	// STATE = GAME_MENU
    public static void MenuState() {
        instance._MenuState();
    }
    private void _MenuState() {
        gameState = State.menu;
        GameStateChange(gameState);
        // Returning to the menu also removes the level's blocks.
        BlocksManager.DeleteBlocks();
        SoundManager.SetSounds(false);
    }

	// If object is being initialized pefore singleton is initialized, return
	// the NaN enum.
	public static State GetGameState() {
		// Unity's bool conversion also treats a destroyed instance as absent.
		if (instance) {
			return instance.gameState;
		}
		return State.NaN;
	}
}
