// Customisation: the ball slots and shop, the background shop.
using UnityEngine;
using Xunit;
using static Game;

public class ShopTests
{
	/// <summary>
	/// Looked up on every use rather than kept in a field.
	/// </summary>
	static BallSlots Slots => Get<BallSlots>("BallSlots");

	[Fact]
	public void BallSlotsBuySelectAndAppliedToTheGameBall()
	{
		using var g = new Game("ScorePoints", 21000, "levelUnlockedMax", 12);
		g.Do("click CustomizeButton");
		var r = Slots.BallSlotBallRenderer;
		// The selected slot shows its ball at full alpha and is the only one with its halo on.
		Assert.Equal(("Ball0", 1f, true), (r[0].sprite.name, r[0].color.a, Slots.BallSlotBallHalos[0].activeInHierarchy));
		Assert.Single(Slots.BallSlotBallHalos, h => h.activeInHierarchy);
		Assert.Equal(("Ball1", 0.4f), (r[1].sprite.name, r[1].color.a));
		// An owned but unselected ball is drawn at 0.4 alpha, and a locked one with its locked
		// sprite at 0.25.
		Assert.Equal(("BallLocked2", 0.25f), (r[2].sprite.name, r[2].color.a));
		// Slot names count from 1, so BallSlot3 is renderer 2, which needs level 15.
		var said = g.Do("click BallSlot3");
		Assert.Contains("PlayOneShot: ballLocked", said);
		Assert.Equal("Clear Level 15 To Unlock", Text("BallLockedLabel(Clone)"));
		g.Do("click BallSlot2");
		Assert.Equal((true, "20000", true), (Shown("BallShopPanel"), Text("BallPriceLabel"), Shown("BallBuy")));
		said = g.Do("click BallBuy");
		Assert.Contains("Social.ReportProgress: ACHIEVEMENT_ID_BUY_BALL 1000", said);
		// Buying at 20000 leaves 21000 - 20000 = 1000 and swaps the price and buy button for the
		// select button.
		Assert.Equal((1000, false, false, true), (ScoreManager.GetPoints(), Shown("BallBuy"), Shown("BallPrice"), Shown("BallSelect")));
		g.Do("click BallSelect");
		Assert.Equal((false, true, 1), (Shown("BallSelect"), Shown("BallSelected"), PlayerPrefs.GetInt("SelectedBall")));
		g.Do("click BackButton");
		g.Play();
		Assert.Equal("Ball1", Get<UI2DSprite>("BallSprite").sprite2D.name);
		Assert.Equal(0.0074f, Find("Ball").transform.localScale.x, 5);
		// Ball 1 brings its own game scale of 0.0074 and speed of 3.1.
		Assert.Equal(3.1f, BallVelocity.magnitude, 3);
		g.Restart();
		Assert.Equal((1000, 1), (ScoreManager.GetPoints(), CustomizationHandler.GetSelectedBallIndex()));
		Assert.True(CustomizationHandler.isBallOwned(1));
	}

	[Fact]
	public void BackgroundBrowseBuySelectAndApplied()
	{
		using var g = new Game("ScorePoints", 25000);
		g.Do("click CustomizeButton", "click CustomizeBackground");
		Assert.Equal(("20000", true, true), (Text("BackgroundPriceLabel"), Shown("BackgroundBuy"), Shown("BackgroundPrevious")));
		var said = g.Do("click BackgroundBuy");
		Assert.Contains("Social.ReportProgress: ACHIEVEMENT_ID_BUY_BACKGROUND 1000", said);
		// Buying leaves 25000 - 20000 = 5000 and offers the select button.
		Assert.Equal((5000, false, true), (ScoreManager.GetPoints(), Shown("BackgroundBuy"), Shown("BackgroundSelect")));
		g.Do("click BackgroundSelect");
		Assert.Equal((true, "Background1"), (Shown("BackgroundSelected"), CustomizationHandler.instance.gameBackgroundTexture.material.name));
		g.Do("click BackgroundNext");
		// With 5000 left, the next background shows BackgroundBuyNEM in place of the buy button.
		Assert.Equal((true, false), (Shown("BackgroundBuyNEM"), Shown("BackgroundBuy")));
		g.Do("click BackgroundPrevious", "click BackgroundPrevious");
		// The first background hides the previous button.
		Assert.Equal((true, false), (Shown("BackgroundSelect"), Shown("BackgroundPrevious")));
		g.Restart();
		Assert.Equal(("Background1", 5000), (MenuManager.instance.gameBackground.material.name, ScoreManager.GetPoints()));
	}

	[Fact]
	public void BallSlotsAndShop_OwnedSelects_LockedOrTooFewCoinsOfferNoBuy()
	{
		using var g = new Game("ScorePoints", 16000, "levelUnlockedMax", 15, "ownedBalls", "01");
		g.Do("click CustomizeButton", "click BallSlot2");
		// BallSlot2 is ball index 1, owned by the "01" setting, so a click just selects it and
		// moves the halo.
		Assert.Equal((1, true, false), (CustomizationHandler.GetSelectedBallIndex(), Slots.BallSlotBallHalos[1].activeInHierarchy, Slots.BallSlotBallHalos[0].activeInHierarchy));
		g.Do("click CustomizeBall");
		// An owned ball shows select and no price, and the first ball hides the previous button.
		Assert.Equal((true, false, false), (Shown("BallSelect"), Shown("BallPrevious"), Shown("BallPrice")));
		g.Do("click BallNext", "click BallNext", "click BallNext");
		// A locked ball offers neither buy button.
		Assert.Equal((true, false, false), (Shown("BallLocked"), Shown("BallBuy"), Shown("BallBuyNEM")));
		g.Do("click BallPrevious");
		// 16000 is below the 20000 price, so BallBuyNEM shows in place of BallBuy.
		Assert.Equal((true, false, "20000"), (Shown("BallBuyNEM"), Shown("BallBuy"), Text("BallPriceLabel")));
	}
}
