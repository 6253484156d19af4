// The start's scene, menu part: main menu and settings, level selections, customisation, shops, credits, in-app pane.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// Both are made at the top of Menus, before any menu block or panel refers to them; mark is
	/// shared by the two level selections and the background shop.
	/// </summary>
	static GameObject menuBlockEffect, mark;

	// Blocks that a MenuButton breaks when clicked.
	static void MenuBlocks(GameObject parent, int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Blocks are centred on the parent 0.1 apart: for 4 blocks x is −0.15, −0.05, 0.05 and
			// 0.15, and a single block sits at 0; the 2f keeps the half step.
			var block = Add<MenuBlockScript>("MenuBlock" + i, parent, true, (i - (count - 1) / 2f) * 0.1f);
			// Every block shares the one effect prefab.
			block.blockBreakEffect = menuBlockEffect;
			block.blockHalo = Obj("Halo", block.gameObject);
		}
	}

	static void LevelButton(GameObject main, string name, string text, bool userLevels, float y)
	{
		// Only the user-levels flag tells the Play button from the Player Levels button; both get
		// a MenuButton and four blocks.
		var button = Button<LevelSelectionLevelToggle>(name, main, text, 0, y);
		button.isUserLevelsButton = userLevels;
		button.gameObject.AddComponent<MenuButton>();
		MenuBlocks(button.gameObject, 4);
	}

	// A level selection panel's 12 level buttons, chapter buttons and back button.
	static GameLevelSelect[] LevelSelection<TNext, TPrev>(GameObject panel, string prefix, out GameObject next, out GameObject previous)
		where TNext : Component where TPrev : Component
	{
		var buttons = Enumerable.Range(0, 12).Select(i => {
			// The buttons form a 4 by 3 grid: i % 4 picks x from −0.6 to 0.6 in 0.4 steps, and
			// integer i / 4 picks y of 0.4, 0.05 or −0.3; i = 6 lands at (0.2, 0.05).
			var button = Add<GameLevelSelect>(prefix + "Level" + (i + 1), panel, true, (i % 4 - 1.5f) * 0.4f, 0.4f - i / 4 * 0.35f);
			button.levelSprite = Add<SpriteRenderer>("LevelSprite", button.gameObject);
			button.levelSprite.gameObject.AddComponent<LevelSelectionImagesTween>();
			return button;
		}).ToArray();
		// Chapter arrows sit at x = ±1.1, each with a single block.
		next = Button<TNext>(prefix + "NextChapter", panel, ">", 1.1f).gameObject;
		previous = Button<TPrev>(prefix + "PreviousChapter", panel, "<", -1.1f).gameObject;
		MenuBlocks(next, 1);
		MenuBlocks(previous, 1);
		// Every panel's back button is named BackButton, which MenuManager answers by returning to
		// the main menu.
		Button<MenuButtonText>("BackButton", panel, "Back", -1.2f, -0.9f);
		return buttons;
	}

	static GameObject TextButton(string name, GameObject panel, string text) => Button<MenuButtonText>(name, panel, text).gameObject;

	static void Menus(MenuManager menu, CustomizationHandler custom)
	{
		menuBlockEffect = Prefab(Effect<BlockBreakExplode>("MenuBlockBreakEffect"));
		mark = Obj("Mark");
		mark.AddComponent<SpriteRenderer>();
		Prefab(mark);

		// This is the only panel created active, so the game opens on the main menu.
		var main = menu.mainMenuPanel = Obj("MainMenuPanel");
		// Show looks this object up by name to print its turn.
		Obj("MenuBackground", main).AddComponent<RotateByAxisInverted>();
		LevelButton(main, "PlayButton", "Play", false, 0.3f);
		LevelButton(main, "UserLevelsButton", "Player Levels", true, 0);
		Button<MenuButtonText>("CustomizeButton", main, "Customize", -0.5f, -0.4f);
		Button<MenuButtonText>("CreditsButton", main, "Credits", 0.5f, -0.4f);
		// MenuManager swaps this sprite's name between the music on and off icons.
		menu.musicButtonSprite = Button<MenuButtonText>("MusicButton", main, "Music", -1.2f, -0.9f).gameObject.AddComponent<UISprite>();
		// The bottom row at y = −0.9 runs from x = −1.2 to 1.2 in 0.4 steps.
		var mute = Button<SoundMuteButton>("SoundMuteButton", main, "Sound", -0.8f, -0.9f);
		mute.spriteRenderer = mute.gameObject.AddComponent<UISprite>();
		var shake = Button<ToggleShakeButton>("ToggleShakeButton", main, "Shake", -0.4f, -0.9f);
		shake.renderer = shake.gameObject.AddComponent<UISprite>();
		Button<HighScores>("HighScores", main, "High Scores", 0.4f, -0.9f);
		Button<EveryplayWatchButton>("EveryplayWatchButton", main, "Replays", 0.8f, -0.9f);
		// The shop button is kept so the in-app pane made at the end can be given to it.
		var shop = Button<ShopButton>("ShopButton", main, "Shop", 1.2f, -0.9f);

		var levels = menu.levelSelectionPanel = Obj("LevelSelectionPanel", null, false);
		// next and previous are reused for the user panel below.
		var select = LevelSelection<GameLevelSelectionNextChapter, GameLevelSelectionPreviousChapter>(levels, "", out var next, out var previous);
		var levelManager = Add<GameLevelSelectionManager>("LevelSelectionManager", levels);
		levelManager.levelSelector = select;
		levelManager.chapterSelectorNext = next;
		levelManager.chapterSelectorPrevious = previous;
		// Only the story selection gets thumbnails, one per level; the user selection shares the
		// locked thumbnail and the mark sprites.
		levelManager.levelThumbnails = Sprites("LevelThumbnail", GameLevelManager.levelCount);
		levelManager.levelThumbnailLocked = new Sprite { name = "LevelLocked" };
		levelManager.markLevelSelectionPrefab = mark;
		levelManager.markLevelSelection = new Sprite { name = "Mark" };
		levelManager.markLevelSelectionCurrent = new Sprite { name = "MarkCurrent" };

		var userLevels = menu.userLevelSelectionPanel = Obj("UserLevelSelectionPanel", null, false);
		select = LevelSelection<GameLevelSelectionNextChapterUser, GameLevelSelectionPreviousChapterUser>(userLevels, "User", out next, out previous);
		var userManager = Add<GameLevelSelectionManagerUser>("UserLevelSelectionManager", userLevels);
		userManager.levelSelector = select;
		userManager.chapterSelectorNext = next;
		userManager.chapterSelectorPrevious = previous;
		userManager.levelThumbnailLocked = levelManager.levelThumbnailLocked;
		userManager.markLevelSelectionPrefab = mark;
		userManager.markLevelSelection = levelManager.markLevelSelection;
		userManager.markLevelSelectionCurrent = levelManager.markLevelSelectionCurrent;

		var balls = custom.ballsSmall = Sprites("Ball", 11);
		custom.backgrounds = Enumerable.Range(0, 11).Select(i => Mat("Background" + i)).ToArray();
		// Halo colour i runs from (1, 0, 1) to (1, 1, 0) at alpha 0.8; ball 5 gets (1, 0.5, 0.5).
		custom.ballColorHalo = Enumerable.Range(0, 11).Select(i => new Color(1, i / 10f, 1 - i / 10f, 0.8f)).ToArray();

		var customize = menu.customizePanel = Obj("CustomizePanel", null, false);
		var slots = Add<BallSlots>("BallSlots", customize);
		slots.CustomizationManager = custom;
		slots.BallSprites = balls;
		slots.BallSpritesLocked = Sprites("BallLocked", 11);
		slots.BallSlotBalls = Enumerable.Range(0, 11).Select(i => {
			// There are six slots per row: x = (i % 6 − 2.5) · 0.3 and y = 0.3 or −0.1, so the
			// eleventh slot, i = 10, lands at (0.45, −0.1). ballIndex is 0-based while the names
			// count from 1.
			var slot = Add<BallSelectPanelPlay>("BallSlot" + (i + 1), slots.gameObject, true, (i % 6 - 2.5f) * 0.3f, 0.3f - i / 6 * 0.4f);
			slot.ballIndex = i;
			return slot.gameObject;
		}).ToArray();
		// Renderers and halos are index-aligned with BallSlotBalls; the halos start hidden.
		slots.BallSlotBallRenderer = slots.BallSlotBalls.Select(b => b.AddComponent<SpriteRenderer>()).ToArray();
		slots.BallSlotBallHalos = slots.BallSlotBalls.Select(b => Rend("Halo", b, false).gameObject).ToArray();
		// These names open the ball and background shops in MenuManager.
		Button<MenuButtonText>("CustomizeBall", customize, "Balls", -0.5f, -0.5f);
		Button<MenuButtonText>("CustomizeBackground", customize, "Backgrounds", 0.5f, -0.5f);
		Button<MenuButtonText>("BackButton", customize, "Back", -1.2f, -0.9f);

		var ballShop = menu.ballShopPanel = Obj("BallShopPanel", null, false);
		// The script sits on the inactive panel itself, so its Awake and OnEnable first run when
		// MenuManager shows the shop.
		var ballCustomizer = ballShop.AddComponent<CustomizeBall>();
		ballCustomizer.ballTexture = Add<SpriteRenderer>("BallTexture", ballShop);
		ballCustomizer.priceLabelAll = Obj("BallPrice", ballShop);
		ballCustomizer.ballPriceLabel = Label("BallPriceLabel", ballCustomizer.priceLabelAll, "");
		// Buy, Select and the arrows carry click scripts and the names MenuManager handles; the
		// not-enough-coins, selected and locked labels have none.
		ballCustomizer.buttonBuy = TextButton("BallBuy", ballShop, "Buy");
		ballCustomizer.buttonBuyNEM = Label("BallBuyNEM", ballShop, "Not Enough Coins").gameObject;
		ballCustomizer.buttonSelect = TextButton("BallSelect", ballShop, "Select");
		ballCustomizer.buttonSelected = Label("BallSelected", ballShop, "Selected").gameObject;
		ballCustomizer.buttonLocked = Label("BallLocked", ballShop, "Locked").gameObject;
		ballCustomizer.buttonShopNext = TextButton("BallNext", ballShop, ">");
		ballCustomizer.buttonShopPrevious = TextButton("BallPrevious", ballShop, "<");
		// The shop shows the same sprites as the handler's small balls.
		ballCustomizer.balls = balls;
		TextButton("BackButton", ballShop, "Back");

		var backgroundShop = menu.backgroundShopPanel = Obj("BackgroundShopPanel", null, false);
		var backgroundCustomizer = backgroundShop.AddComponent<CustomizeBackground>();
		backgroundCustomizer.backgroundTexture = Add<SpriteRenderer>("BackgroundTexture", backgroundShop);
		backgroundCustomizer.priceLabelAll = Obj("BackgroundPrice", backgroundShop);
		backgroundCustomizer.backgroundPriceLabel = Label("BackgroundPriceLabel", backgroundCustomizer.priceLabelAll, "");
		backgroundCustomizer.buttonBuy = TextButton("BackgroundBuy", backgroundShop, "Buy");
		backgroundCustomizer.buttonBuyNEM = Label("BackgroundBuyNEM", backgroundShop, "Not Enough Coins").gameObject;
		backgroundCustomizer.buttonSelect = TextButton("BackgroundSelect", backgroundShop, "Select");
		backgroundCustomizer.buttonSelected = Label("BackgroundSelected", backgroundShop, "Selected").gameObject;
		backgroundCustomizer.buttonShopNext = TextButton("BackgroundNext", backgroundShop, ">");
		backgroundCustomizer.buttonShopPrevious = TextButton("BackgroundPrevious", backgroundShop, "<");
		// The background shop gets its own sprites, separate from the handler's background
		// materials.
		backgroundCustomizer.backgrounds = Sprites("Background", 11);
		backgroundCustomizer.markPrefab = mark;
		TextButton("BackButton", backgroundShop, "Back");

		var credits = menu.creditsPanel = Obj("CreditsPanel", null, false);
		Button<CreditsFacebookPage>("CreditsFacebookPage", credits, "Facebook");
		Button<CreditsTwitterPage>("CreditsTwitterPage", credits, "Twitter");
		Button<CreditsFeedback>("CreditsFeedback", credits, "Feedback");
		Button<CreditsShowPage>("GFIcon", credits, "Publisher").url = "https://www.example.com/publisher";
		Button<CreditsShowPage>("DesignLevelButton", credits, "Design A Level").url = "https://www.example.com/design-a-level";
		// The title's label starts empty; LocalizeMe is given both texts and the label to write
		// into.
		var title = Button<LocalizeMe>("CreditsTitle", credits, "");
		title.Label = title.GetComponent<UILabel>();
		title.Turkish = "Yapımcılar";
		title.Other = "Credits";
		var creditsImage = Add<LocalizeMeCredits>("CreditsImage", credits);
		creditsImage.creditsSprite = creditsImage.gameObject.AddComponent<UISprite>();
		var creditsPublisher = Add<LocalizeMeCreditsGF>("CreditsPublisherImage", credits);
		creditsPublisher.creditsSprite = creditsPublisher.gameObject.AddComponent<UISprite>();
		TextButton("BackButton", credits, "Back");

		// The pane is kept in the shared field for Game's sweeper button and is also given to the
		// shop button.
		inAppPane = shop.InAppPane = Obj("InAppPane", null, false);
		inAppPane.AddComponent<PopopDisabler>();
		var loseFocus = Add<InAppPaneLoseFocus>("InAppPaneLoseFocus", inAppPane);
		loseFocus.InAppPaneSweepers = Label("InAppPaneSweepers", inAppPane, "Sweepers").gameObject;
		loseFocus.InAppPaneDiamonds = Label("InAppPaneDiamonds", inAppPane, "Diamonds").gameObject;

		// The main menu is left out, since _ShowMenuPanel hides it separately; the in-app pane is
		// included, so any panel change closes it.
		menu.menuPanels = new[] { levels, userLevels, customize, ballShop, backgroundShop, credits, inAppPane };
	}
}
