// The start's scene, game part: the game panel with the ball, and the panes shown during play.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// This is called from Build after the borders and Menus exist, since it reads top, bottom,
	/// left, right and inAppPane; it sets ball, which Build uses afterwards.
	/// </summary>
	static void Game(MenuManager menu, CustomizationHandler custom, GameLevelManager levels, GameTimeManager timer,
		GameManager game, TutorialScript tutorial, SocialMediaManager social, BonusStateManager bonusState)
	{
		// The panel starts inactive, so the scripts under it, the ball's among them, wake only
		// when MenuManager turns it on for a level.
		gamePanel = menu.gamePanel = Obj("GamePanel", null, false);
		// One UITexture serves as both MenuManager's and CustomizationHandler's game background.
		var background = menu.gameBackground = custom.gameBackgroundTexture = Add<UITexture>("Background", gamePanel);
		background.gameObject.AddComponent<RotateByAxis>();
		// The top bar sits at y = 1.35, above the top border at 1.2: coins at x = −1.4, pause at
		// 0, block counter at 0.7 and time at 1.4.
		var coins = Button<CoinLabel>("CoinLabel", gamePanel, "0", -1.4f, 1.35f);
		coins.coinLabel = coins.GetComponent<UILabel>();
		timer.timeLabel = Label("TimeLabel", gamePanel, "", true, 1.4f, 1.35f);
		Add<GUIText>("BlockBreakCounter", gamePanel, true, 0.7f, 1.35f).gameObject.AddComponent<BlockBreakCounter>();
		Button<MenuButtonText>("PauseButton", gamePanel, "Pause", 0, 1.35f);

		// The ball; PlayerBehaviour drops it from the centre to the bottom border when the game panel shows.
		ball = game.player = Obj("Ball", gamePanel, true, 0, -1.08f);
		// The ball is on BallLayer, so the mini balls and explosion balls pass through it.
		ball.layer = BallLayer;
		var look = ball.AddComponent<BallCustomizationApplier>();
		var player = ball.AddComponent<PlayerBehaviour>();
		// PlayerBehaviour keeps the ball on its borders itself.
		ball.AddComponent<Rigidbody>().isKinematic = true;
		// The radius is 0.07, the same as the reference points below; with its centre at −1.08,
		// the ball's lowest point is −1.15, the top face of the bottom border.
		look.BallCollider = Sphere(ball, 0.07f);
		// One UI2DSprite is shared by the look applier, the customisation handler, RubberBall
		// (through its transform) and TextureRotator.
		var sprite = look.BallSprite = custom.gameBallSprite = Add<UI2DSprite>("BallSprite", ball);
		ball.AddComponent<RubberBall>().ballSprite = sprite.transform;
		ball.AddComponent<TextureRotator>().ballTexture = sprite;
		ball.AddComponent<TouchHalo>().touchParticle = Add<ParticleSystem>("TouchParticle", ball);
		var halo = look.BallHaloScript = Rend("BallHalo", ball).gameObject.AddComponent<BallHaloChanger>();
		halo.ballHaloAlphaMax = 1;
		halo.ballHaloAlphaMin = 0.3f;
		// Five trails are made, and PlayerBehaviour is given only the first.
		look.BallTrailRenderer = Enumerable.Range(0, 5).Select(i => Add<TrailRenderer>("BallTrail" + i, ball)).ToArray();
		player.topPlatform = top;
		player.bottomPlatform = bottom;
		player.leftPlatform = left;
		player.rightPlatform = right;
		player.referancePoints = RefPoints(ball, 0.07f);
		player.ballTrail = look.BallTrailRenderer[0];
		player.fireballEffect = Obj("FireballEffect", ball, false);
		player.bonusTimeEffect = Obj("BonusTimeEffect", ball, false);
		var bonusSprite = bonusState.ballBonusSprite = Add<SpriteRotator>("BallBonusSprite", ball);
		bonusSprite.bonusSprite = Add<UI2DSprite>("BallBonusIcon", bonusSprite.gameObject);

		var pause = menu.pausePanel = Obj("PausePanel", null, false);
		// These object names are what MenuManager switches on when the buttons are clicked.
		Button<MenuButtonText>("ResumeButton", pause, "Resume", 0, 0.2f);
		Button<MenuButtonText>("MainMenuButton", pause, "Main Menu", 0, -0.2f);

		// The overlay held during a level change, and the level pane that slides in and out.
		var overlay = levels.nextLevelPane = Obj("LevelPaneOverlay", null, false);
		// The pane starts at y = −650, z = −300, and its TweenPosition moves it from there.
		var pane = Obj("LevelPane", null, true, 0, -650, -300);
		levels.levelPane = pane.AddComponent<TweenPosition>();
		levels.levelPaneText = Label("LevelLabel", pane, "", true, 0, 100);
		var bonuses = levels.levelPaneUnlockedBonuses = Add<UnlockedBonusAtLevel>("UnlockedBonus", pane);
		bonuses.positionMarkUp = Obj("MarkUp", bonuses.gameObject, true, 0, 40).transform;
		bonuses.positionMarkCenter = Obj("MarkCenter", bonuses.gameObject).transform;
		// Both unlocked-bonus slots start hidden; the second sits 40 below the first, and MarkUp
		// sits 40 above the centre mark.
		bonuses.unlocked1 = Obj("Unlocked1", bonuses.gameObject, false);
		bonuses.bonusLabel1 = Label("BonusLabel1", bonuses.unlocked1, "");
		bonuses.bonusIcon1 = Add<UI2DSprite>("BonusIcon1", bonuses.unlocked1);
		bonuses.unlocked2 = Obj("Unlocked2", bonuses.gameObject, false, 0, -40);
		bonuses.bonusLabel2 = Label("BonusLabel2", bonuses.unlocked2, "");
		bonuses.bonusIcon2 = Add<UI2DSprite>("BonusIcon2", bonuses.unlocked2);
		bonuses.bonusIcons = Sprites("BonusIcon", 10);
		levels.UserLevelDesignerName = Obj("DesignerName", pane, false, 0, -100);
		levels.UserLevelDesignerNameLabel = Label("DesignerNameLabel", levels.UserLevelDesignerName, "");

		// Like the level pane, the complete panel starts far below, at y = −700.
		var complete = game.completeLevelPanel = Obj("CompleteLevelPanel", null, false, 0, -700, -300);
		var completePanel = complete.AddComponent<CompleteLevelPanel>();
		completePanel.completeLevelSoundPlayer = complete.AddComponent<AudioSource>();
		completePanel.completeLevelSound = new AudioClip { name = "CompleteLevel" };
		completePanel.completeLevelLabel = Label("CompleteLevelLabel", complete, "", true, 0, 150);
		completePanel.blocksCleared = Label("BlocksCleared", complete, "Blocks Cleared", true, 0, 50).gameObject;
		completePanel.coinsGained = Obj("CoinsGained", complete, true, 0, -20);
		var gained = Button<CoinLabelCoinGainedAtLevel>("CoinsGainedLabel", completePanel.coinsGained, "");
		gained.coinLabel = gained.GetComponent<UILabel>();
		completePanel.nextLevelButton = Button<CompleteLevelNextButton>("NextButton", complete, "Next", 0, -150).gameObject;

		var gameOver = timer.gameOverPane = Obj("GameOverPane", null, false);
		var sweeperPane = Obj("SweeperPane", null, false);
		Label("GameOverLabel", gameOver, "Game Over", true, 0, 0.4f);
		// The sweeper button is given the in-app pane, the sweeper question pane and the game over
		// pane.
		var sweeperButton = Button<SweeperButton>("SweeperButton", gameOver, "Use Sweeper", 0, 0.1f);
		sweeperButton.amountLabel = Label("SweeperButtonAmount", sweeperButton.gameObject, "");
		sweeperButton.InAppPane = inAppPane;
		sweeperButton.SweeperUsePane = sweeperPane;
		sweeperButton.GameOverPane = gameOver;
		Button<GameOverShareFacebook>("ShareFacebook", gameOver, "Share", -0.4f, -0.2f);
		Button<GameOverShareTwitter>("ShareTwitter", gameOver, "Tweet", 0.4f, -0.2f);
		// This is a second object named MainMenuButton; MenuManager treats it the same as the
		// pause panel's, since it goes by name alone.
		Button<MenuButtonText>("MainMenuButton", gameOver, "Main Menu", 0, -0.5f);

		sweeperPane.AddComponent<ToggleBallPause>();
		Label("SweeperQuestion", sweeperPane, "Use a sweeper?", true, 0, 0.3f);
		var amount = Button<SweeperAmountUpdate>("SweeperAmount", sweeperPane, "", 0, 0.1f);
		amount.amountLabel = amount.GetComponent<UILabel>();
		// The yes button gets only the sweeper pane, while the no button below also gets the game
		// over pane.
		Button<SweeperUseYesButton>("SweeperYes", sweeperPane, "Yes", -0.3f, -0.2f).SweeperUsePane = sweeperPane;
		var no = Button<SweeperUseNoButton>("SweeperNo", sweeperPane, "No", 0.3f, -0.2f);
		no.GameOverPane = gameOver;
		no.SweeperUsePane = sweeperPane;

		tutorial.tutorialScreen = Obj("TutorialScreen", null, false);
		// Both tutorial texts start inactive inside the inactive tutorial screen.
		tutorial.tutorialText = Label("TutorialText", tutorial.tutorialScreen, "Tap to jump to the blocks", false).gameObject;
		tutorial.tutorialTextTr = Label("TutorialTextTr", tutorial.tutorialScreen, "Bloklara zıplamak için dokun", false).gameObject;

		social.twitterSharePane = Obj("TwitterSharePane", null, false, 0, -650, -300);
		Label("TwitterShareLabel", social.twitterSharePane, "Shared on Twitter");

		// MenuManager hides each of these when returning to the main menu, so any pane left open
		// during play is closed.
		menu.gamePanes = new[] { pause, gameOver, sweeperPane, complete, overlay, tutorial.tutorialScreen };
	}
}
