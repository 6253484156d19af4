/*
 * Answers every menu and in-game button by its name: each case turns panels on or off and calls
 * the static managers for sound, score, customisation, game state and achievements. _ShowMenuPanel
 * keeps at most one menu panel visible, and choosing a level hides them all and turns on the game
 * panel. Pause and resume pair the game state, timer and ball pause calls, and the main menu
 * button stops the countdown, saves the score and hides every game pane. Start applies the stored
 * background and music icon once.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static MenuManager instance;
	
	public bool everyplayVideoRecorded;
	
	public GameObject mainMenuPanel;
	public GameObject levelSelectionPanel;
	public GameObject userLevelSelectionPanel;
	public GameObject customizePanel;
	public GameObject ballShopPanel;
	public GameObject backgroundShopPanel;
	public GameObject creditsPanel;
	public GameObject gamePanel;
	public GameObject pausePanel;
	// Every menu panel but the main menu.
	public GameObject[] menuPanels;
	// Panes of the game hidden when going back to the menu.
	public GameObject[] gamePanes;
	
	public UISprite musicButtonSprite;
	public UITexture gameBackground;
	
	void Awake () {
		instance = this;
	}
	
	void Start () {
		gameBackground.material = CustomizationHandler.GetCurrentBackground();
		_UpdateMusicButton();
	}
	
	/// <summary>
	/// Buttons pass their object's name; level buttons pass "LevelSelection".
	/// </summary>
	public static void ButtonClicked (string buttonName) {
		instance._ButtonClicked(buttonName);
	}
	
	void _ButtonClicked (string buttonName) {
		// An unknown name falls through and does nothing.
		switch(buttonName) {
		case "PlayButton":
			_ShowMenuPanel(levelSelectionPanel);
			break;
		case "UserLevelsButton":
			_ShowMenuPanel(userLevelSelectionPanel);
			break;
		case "CustomizeButton":
			_ShowMenuPanel(customizePanel);
			// The slots are refreshed each time the customise panel opens.
			BallSlots.SetBallSlots();
			break;
		case "CreditsButton":
			_ShowMenuPanel(creditsPanel);
			break;
		case "CustomizeBall":
			_ShowMenuPanel(ballShopPanel);
			break;
		case "CustomizeBackground":
			_ShowMenuPanel(backgroundShopPanel);
			break;
		case "BackButton":
			_ShowMenuPanel(mainMenuPanel);
			break;
		case "MusicButton":
			// The stored mute state is flipped, then the icon is redrawn from the new state.
			SoundManager.SetMusicMute(!SoundManager.ReadMusicMuteState());
			_UpdateMusicButton();
			break;
		case "LevelSelection":
			// Passing null hides every menu panel and shows none.
			_ShowMenuPanel(null);
			gamePanel.SetActive(true);
			SoundManager.SetMenuMusic(false);
			GameManager.ResetGainedAtLevelValues();
			Singleton<AchievementManager>.Instance.CompleteAchievement(AchievementManager.Achievements.PlayALevel);
			break;
		case "BallNext":
			CustomizeBall.NextBall();
			break;
		case "BallPrevious":
			CustomizeBall.PreviousBall();
			break;
		case "BackgroundNext":
			CustomizeBackground.NextBackground();
			break;
		case "BackgroundPrevious":
			CustomizeBackground.PreviousBackground();
			break;
		case "BallBuy":
			// The price check is repeated here at click time; with too few coins the click does
			// nothing.
			int ball = CustomizeBall.GetCurIndex();
			// LosePoints refreshes the coin label.
			if(ScoreManager.GetPoints() >= CustomizeBall.GetBallPrice(ball)) {
				ScoreManager.LosePoints(CustomizeBall.GetBallPrice(ball));
				CustomizationHandler.BoughtBall(ball);
				Singleton<AchievementManager>.Instance.CompleteAchievement(AchievementManager.Achievements.BuyBall);
				CustomizeBall.ChangeBuyButtonState(true);
			}
			break;
		case "BackgroundBuy":
			int background = CustomizeBackground.GetCurIndex();
			if(ScoreManager.GetPoints() >= CustomizeBackground.GetBackgroundPrice(background)) {
				ScoreManager.LosePoints(CustomizeBackground.GetBackgroundPrice(background));
				CustomizationHandler.BoughtBackground(background);
				Singleton<AchievementManager>.Instance.CompleteAchievement(AchievementManager.Achievements.BuyBackground);
				CustomizeBackground.ChangeBuyButtonState();
			}
			break;
		case "BallSelect":
			CustomizationHandler.SetBall(CustomizeBall.GetCurIndex());
			// The slots are redrawn after the chosen ball changes.
			BallSlots.SetBallSlots();
			break;
		case "BackgroundSelect":
			CustomizationHandler.SetBackground(CustomizeBackground.GetCurIndex());
			break;
		case "PauseButton":
			// Pausing sets the state, stops the timer and freezes the ball, then shows the pause
			// panel; resume undoes the same three in the same order.
			GameStateManager.PauseState();
			GameStateManager.PauseTime();
			PlayerBehaviour.TogglePauseBall(true);
			pausePanel.SetActive(true);
			break;
		case "ResumeButton":
			GameStateManager.ResumeState();
			GameStateManager.ContinueTime();
			PlayerBehaviour.TogglePauseBall(false);
			pausePanel.SetActive(false);
			break;
		case "MainMenuButton":
			GameStateManager.MenuState();
			// The countdown is stopped and the score saved before the game panel and its panes are
			// hidden.
			GameTimeManager.ShouldCountDown(false);
			ScoreManager.SaveNewScoreToPP();
			gamePanel.SetActive(false);
			foreach(GameObject pane in gamePanes) {
				pane.SetActive(false);
			}
			// Only the main menu is shown; the menu panels stay as they were, hidden since the
			// level started.
			mainMenuPanel.SetActive(true);
			SoundManager.SetMenuMusic(true);
			break;
		}
	}
	
	// Hides the main menu and every menu panel, then shows the given one (none when null).
	void _ShowMenuPanel (GameObject panel) {
		mainMenuPanel.SetActive(false);
		foreach(GameObject menuPanel in menuPanels) {
			menuPanel.SetActive(false);
		}
		if(panel) {
			panel.SetActive(true);
		}
	}
	
	void _UpdateMusicButton () {
		if(SoundManager.ReadMusicMuteState()) {
			musicButtonSprite.spriteName = "MusicOff";
		} else {
			musicButtonSprite.spriteName = "MusicOn";
		}
	}
}
