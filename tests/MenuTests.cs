// The menus: start, level selections, settings, achievements, leaderboard, credits, ad frequencies, languages.
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	/// <summary>
	/// Fetches the slot script on the named object. The assertions read its levelIndex, where -1
	/// always goes with the LevelLocked thumbnail, and its sprite name.
	/// </summary>
	static GameLevelSelect Slot(string name) => Get<GameLevelSelect>(name);

	[Fact]
	public void StartLoadsTheMainMenuWithMusicAndSavedState()
	{
		// The key/value pairs seed saved state. The 1234 points and unlocked level 5 come back
		// from the managers, and the 1 and 0 flags come back as the Off sprite on all three
		// toggles.
		using var g = new Game("ScorePoints", 1234, "levelUnlockedMax", 5, "IsMusicMuted", 1, "IsMuted", 1, "ShouldShake", 0);
		Assert.Equal((true, false), (Shown("MainMenuPanel"), Shown("GamePanel")));
		Assert.Equal(GameStateManager.State.menu, GameStateManager.GetGameState());
		// Muted menu music is still expected to be playing, so muting must not stop it.
		Assert.Equal((true, true, true), (Sound.menuMusic.isPlaying, Sound.menuMusic.mute, Sound.hitSoundPlayer.mute));
		Assert.Equal((1234, 5), (ScoreManager.GetPoints(), GameLevelManager.GetUnlockedLevelMax()));
		Assert.Equal(("MusicOff", "SoundOff", "ShakeOff"), (Sprite("MusicButton"), Sprite("SoundMuteButton"), Sprite("ToggleShakeButton")));
	}

	[Fact]
	public void LevelSelection_ChaptersLockedSlotAndStart()
	{
		// With levelUnlockedMax 13 and the 12 slots a page these numbers imply, Level12 on page
		// one is index 11. Level2 on page two is 12 + 1 = 13, the last open one, and Level3 would
		// be 14, so it reads -1.
		using var g = new Game("levelUnlockedMax", 13);
		g.Do("click PlayButton", "wait 0.2");
		Assert.Equal((false, true), (Shown("PreviousChapter"), Shown("NextChapter")));
		Assert.Equal((11, "LevelThumbnail11"), (Slot("Level12").levelIndex, Slot("Level12").levelSprite.sprite.name));
		g.Do("click NextChapter", "wait 0.2");
		Assert.True(Shown("PreviousChapter"));
		Assert.Equal((13, "LevelThumbnail13"), (Slot("Level2").levelIndex, Slot("Level2").levelSprite.sprite.name));
		Assert.Equal((-1, "LevelLocked"), (Slot("Level3").levelIndex, Slot("Level3").levelSprite.sprite.name));
		// Clicking a locked slot must leave the selection panel up and start no game, even after a
		// full second.
		g.Do("click Level3", "wait 1");
		Assert.Equal((true, false), (Shown("LevelSelectionPanel"), Shown("GamePanel")));
		g.Do("click BackButton", "click PlayButton");
		// After closing and reopening, the manager must still hold exactly 5 child transforms, so
		// opening again may not add children.
		Assert.Equal(5, Find("LevelSelectionManager").transform.Cast<Transform>().Count());
		g.Do("click NextChapter", "click NextChapter", "click NextChapter");
		Assert.False(Shown("NextChapter"));
		// The expected index 13 is slot 2 of page two, shown as LEVEL 14. So the Previous clicks
		// must undo the Next clicks, and the page left open before closing must be kept. The 3.5 s
		// wait lets the state reach playing.
		g.Do("click PreviousChapter", "click PreviousChapter", "click PreviousChapter", "click Level2", "wait 3.5");
		Assert.Equal((13, "LEVEL 14"), (GameLevelManager.GetCurrentLevelIndex(), Text("LevelLabel")));
		Assert.Equal(GameStateManager.State.playing, GameStateManager.GetGameState());
	}

	[Fact]
	public void PlayerMadeLevel_PlaysWithItsDesignerAndAchievement()
	{
		using var g = new Game();
		// The user level must report its achievement, show its designer's name and start with all
		// 32 of its blocks left.
		var said = g.Play("UserLevel1", "UserLevelsButton");
		Assert.Contains("Social.ReportProgress: ACHIEVEMENT_ID_PLAY_USER_LEVEL 1000", said);
		Assert.True(GameLevelManager.IsPlayingUserLevels());
		Assert.Equal("bluemole_x", Text("DesignerNameLabel"));
		Assert.Equal((32, 32), (GameManager.GetBlockLeft(), Blocks.Length));
		Assert.Equal(GameStateManager.State.playing, GameStateManager.GetGameState());
		// After Sweep, one second must be enough for the cleared label to read level 1.
		g.Sweep();
		g.Do("wait 1");
		Assert.Equal("level 1 Cleared", Text("CompleteLevelLabel"));
	}

	[Fact]
	public void SettingsMuteMusicAndShake_KeptAfterRestart()
	{
		using var g = new Game();
		// Sound is muted by the first click, and the check covers all three clicks, so even that
		// click may print no one-shot.
		var said = g.Do("click SoundMuteButton", "click MusicButton", "click ToggleShakeButton");
		Assert.DoesNotContain("PlayOneShot", said);
		Assert.Contains("Analytics event: Background Shake Disabled", said);
		// The alert is a spawned copy, so its name carries the (Clone) suffix that the Object stub
		// adds.
		Assert.Equal("Shake Off", Text("AlertText(Clone)"));
		Assert.Equal((true, true), (Sound.hitSoundPlayer.mute, Sound.menuMusic.mute));
		// Restart must bring all three settings back from saved state, both as sprites and as
		// muted players.
		g.Restart();
		Assert.Equal(("MusicOff", "SoundOff", "ShakeOff"), (Sprite("MusicButton"), Sprite("SoundMuteButton"), Sprite("ToggleShakeButton")));
		Assert.Equal((true, true), (Sound.hitSoundPlayer.mute, Sound.menuMusic.mute));
	}

	[Fact]
	public void AchievementReportedOnceAndKept()
	{
		using var g = new Game();
		// Two plays with a return to the menu between them must print the achievement exactly
		// once, and after Restart it must not print at all. So the record that it was reported
		// outlives the session.
		var said = g.Play() + g.Do("click PauseButton", "click MainMenuButton") + g.Play();
		Assert.Single(Regex.Matches(said, "ACHIEVEMENT_ID_PLAY_A_LEVEL"));
		g.Restart();
		Assert.DoesNotContain("ACHIEVEMENT_ID_PLAY_A_LEVEL", g.Play());
	}

	[Fact]
	public void LeaderboardTotalsReportedAndShown()
	{
		using var g = new Game("ScorePoints", 5000);
		g.Play();
		g.Sweep();
		g.Do("wait 1.5", "click NextButton", "wait 3.5");
		g.Sweep();
		// The searched text joins the last wait and Restart, so each leaderboard report may be
		// printed at either point after the two cleared levels.
		var said = g.Do("wait 1.5") + g.Restart();
		Assert.Contains("Social.ReportScore: LEADERBOARD_ID_TOTAL_SCORE 200", said);
		Assert.Contains("Social.ReportScore: LEADERBOARD_ID_TOTAL_BLOCKS_BREAKED 20", said);
		// The click must open the leaderboard through Social, whose stub prints the line checked
		// here, and must log its analytics event.
		said = g.Do("click HighScores");
		Assert.Contains("Social.ShowLeaderboardUI", said);
		Assert.Contains("Analytics event: Show: High Scores", said);
	}

	[Fact]
	public void CreditsLinksFeedbackAndEveryplay()
	{
		using var g = new Game();
		g.Do("click CreditsButton");
		Assert.Equal(("Credits", "CreditsEN", "CreditsGF_EN"), (Text("CreditsTitle"), Sprite("CreditsImage"), Sprite("CreditsPublisherImage")));
		// Each tuple is a button, the start of the URL its click must open, and a regex for its
		// analytics event. Contains makes the URL a substring match, and Matches lets .+ stand for
		// any text.
		foreach (var (button, url, name) in new[] {
			("CreditsFacebookPage", "https://www.facebook.com/pages/Example-Page/1000000000000000", "Show: .+ Facebook Page"),
			("CreditsTwitterPage", "https://twitter.com/", "Show: .+ Twitter Page"),
			("CreditsFeedback", "mailto:support@", "Show: Feedback Mail Composer"),
			("GFIcon", "https://www.example.com/publisher", "Show: GF Page"),
			("DesignLevelButton", "https://www.example.com/design-a-level", "Show: Design Level Page") })
		{
			var said = g.Do("click " + button);
			Assert.Contains("OpenURL: " + url, said);
			Assert.Matches("Analytics event: " + name, said);
		}
		// The last button, back on the main menu, must open its viewer and log the matching event.
		var shown = g.Do("click BackButton", "click EveryplayWatchButton");
		Assert.Contains("Everyplay.Show", shown);
		Assert.Contains("Analytics event: Show: Everyplay Page", shown);
	}

	[Fact]
	public void AdFrequenciesFromTheServerSaved_OfflineTheSavedOnesKept()
	{
		using var g = new Game(null, true);
		var parse = Singleton<ParseManager>.Instance;
		// Polls up to 500 times at 10 ms, about five seconds, until the frequencies fetched in the
		// background reach 3 and 4. The loop stops as soon as they do.
		for (int i = 0; i < 500 && (parse.GameOverInterstFrequency, parse.LevelCompleteInterstFrequency) != (3, 4); i++) Thread.Sleep(10);
		g.Do("quit");
		// The values read after quit must already be in PlayerPrefs, where the quit path saves
		// them.
		Assert.Equal((3, 4), (PlayerPrefs.GetInt("GameOverInterstFrequency"), PlayerPrefs.GetInt("LevelCompleteInterstFrequency")));
		// Different values are saved to the file so that the next start would have to overwrite
		// them to fail the last check.
		PlayerPrefs.SetInt("GameOverInterstFrequency", 8);
		PlayerPrefs.SetInt("LevelCompleteInterstFrequency", 10);
		PlayerPrefs.Save();
		// The next start runs with the network marked unreachable, so the saved 8 and 10 must come
		// through unchanged.
		System.Environment.SetEnvironmentVariable("GAME_NETWORK", "NotReachable");
		Program.Start();
		// The pause gives the background start time to run before quitting.
		Thread.Sleep(300);
		g.Do("quit");
		Assert.Equal((8, 10), (PlayerPrefs.GetInt("GameOverInterstFrequency"), PlayerPrefs.GetInt("LevelCompleteInterstFrequency")));
	}

	[Fact]
	public void TurkishLevelPaneTutorialAndCredits()
	{
		// The game is built with Turkish chosen, and the level label, tutorial text and credits
		// images must all switch to their Turkish forms.
		using var g = new Game("Turkish", false);
		g.Play();
		Assert.Equal("1. Bölüm", Text("LevelLabel"));
		Assert.Equal((true, false), (Shown("TutorialTextTr"), Shown("TutorialText")));
		g.Do("click PauseButton", "click MainMenuButton", "click CreditsButton");
		Assert.Equal("Yapımcılar", Text("CreditsTitle"));
		Assert.Equal(("CreditsTR", "CreditsGF_TR"), (Sprite("CreditsImage"), Sprite("CreditsPublisherImage")));
		Assert.Equal((140, 59), (Get<UISprite>("CreditsPublisherImage").width, Get<UISprite>("CreditsPublisherImage").height));
	}

	[Fact]
	public void UserLevels_SlotsPastTheLastLevelAreLockedAndDoNothing()
	{
		using var g = new Game();
		g.Do("click UserLevelsButton", "wait 0.2");
		// User-level slots count from 0 and name their thumbnails with three digits, so index 0
		// shows 000.
		Assert.Equal((0, "000"), (Slot("UserLevel1").levelIndex, Slot("UserLevel1").levelSprite.sprite.name));
		// After 11 Next clicks the panel is on page twelve. Slot 8 there is 11 × 12 + 7 = 139, the
		// last level, and slot 9 would be 140, so it is locked.
		for (int i = 0; i < 11; i++) g.Do("click UserNextChapter");
		g.Do("wait 0.2");
		Assert.False(Shown("UserNextChapter"));
		Assert.Equal((139, "139"), (Slot("UserLevel8").levelIndex, Slot("UserLevel8").levelSprite.sprite.name));
		Assert.Equal((-1, "LevelLocked"), (Slot("UserLevel9").levelIndex, Slot("UserLevel9").levelSprite.sprite.name));
		// A locked slot must report no achievement and leave the selection panel up.
		Assert.DoesNotContain("PLAY_USER_LEVEL", g.Do("click UserLevel9", "wait 1"));
		Assert.Equal((true, false), (Shown("UserLevelSelectionPanel"), Shown("GamePanel")));
		g.Do("click BackButton", "click UserLevelsButton");
		Assert.Equal(12, Find("UserLevelSelectionManager").transform.Cast<Transform>().Count());
	}

	[Fact]
	public void Shake_OffKeepsTheCameraStill_OnShakesItAndSaysSo()
	{
		using var g = new Game();
		var camera = Find("Main Camera").transform;
		var rest = camera.position;
		g.Do("click ToggleShakeButton");
		// With shake turned off, the call must leave the camera exactly where it was.
		CameraActions.CameraShake();
		g.Do("wait 0.7");
		// Assert.Equal compares the stub Vector3 field by field exactly, so the camera must return
		// to the very same floats, not just near them.
		Assert.Equal(rest, camera.position);
		var said = g.Do("click ToggleShakeButton");
		Assert.Contains("Analytics event: Background Shake Enabled", said);
		Assert.Equal("Shake On", Text("AlertText(Clone)"));
		CameraActions.CameraShake();
		g.Do("wait 0.1");
		// With shake back on, the camera must have moved after 0.1 s and be back at rest after 1.5
		// s more.
		Assert.NotEqual(rest, camera.position);
		g.Do("wait 1.5");
		Assert.Equal(rest, camera.position);
	}

	[Fact]
	public void Turkish_AlertLockedBallBonusPaneAndCompletionTexts()
	{
		// With level index 1 unlocked, Level2 can be played while ball slot 3 stays locked. The
		// alert, locked label, bonus label and completion label must all appear in Turkish.
		using var g = new Game("Turkish", false, "levelUnlockedMax", 1);
		g.Do("click ToggleShakeButton");
		Assert.Equal("Titreşim Kapalı", Text("AlertText(Clone)"));
		g.Do("click CustomizeButton", "click BallSlot3");
		Assert.Equal("15. Bölümü\nTemizlemen Gerekli", Text("BallLockedLabel(Clone)"));
		g.Do("click BackButton");
		g.Play("Level2");
		Assert.Equal("Zaman \nYavaslatma \nAÇILDI", Text("BonusLabel1"));
		g.Sweep();
		g.Do("wait 1");
		Assert.Equal("2. Bolumu Temizledin", Text("CompleteLevelLabel"));
	}
}
