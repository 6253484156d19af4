// The game itself: playing, completing, bonuses, time running out, pause, sharing, beat effects, tilt.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayTests
{
	// A bonus given as if one broke at that place.
	static void Give(BonusBlock.BonusType type, Vector3 at)
	{
		var place = new GameObject("Place");
		place.transform.position = at;
		// GiveBonus takes a GameObject for the place, so an empty one is created and moved to at
		// first; the new int[2] goes in as the last argument.
		BonusStateManager.GiveBonus(type, place, new int[2]);
	}

	// A bonus put in the ball's way, just ahead of it, which the ball hits at the next step.
	static GameObject BonusAtBall(Game g, BonusBlock.BonusType type)
	{
		// First picks the bonus prefab whose BonusBlock has this type and throws if none does. It
		// is placed where the ball will be after 0.03 s, and the 0.04 s wait carries the ball past
		// that point. A hit bonus is destroyed, so the returned reference then reads as false in
		// Unity's bool test.
		var bonus = (GameObject)Object.Instantiate(BonusBlocksManager.instance.BonusBlocks.First(b => b.GetComponent<BonusBlock>().bonusType == type),
			Find("Ball").transform.position + BallVelocity * 0.03f, Quaternion.identity);
		g.Do("wait 0.04");
		return bonus;
	}

	[Fact]
	public void PlayLevel_ArenaCountdownAndATapBreaksABlock()
	{
		using var g = new Game();
		g.Play();
		Assert.Equal(GameStateManager.State.playing, GameStateManager.GetGameState());
		Assert.Equal("LEVEL 1", Text("LevelLabel"));
		// Level 1 is two rows (6 and 7) by four columns (9 to 12), which is where the 8 blocks
		// left come from.
		Assert.Equal(new[] { 6, 7 }, Blocks.Select(b => b.getBlockIndex()[1]).Distinct());
		Assert.Equal(new[] { 9, 10, 11, 12 }, Blocks.Select(b => b.getBlockIndex()[0]).Distinct().OrderBy(c => c));
		Assert.Equal(8, GameManager.GetBlockLeft());
		int time = int.Parse(Text("TimeLabel"));
		// The countdown starts near 40 and may already have ticked once by the time the label is
		// read.
		Assert.InRange(time, 38, 40);
		var said = g.Tap(7);
		Assert.Contains("PlayOneShot: jump", said);
		// Each normal block is worth 10 points, shown both on the coin label and on a "+10" popup.
		Assert.Equal(10, ScoreManager.GetPoints());
		Assert.Equal("10", Text("CoinLabel"));
		Assert.Equal("+10", Text("CoinText10(Clone)"));
		g.Do("wait 1");
		Assert.True(int.Parse(Text("TimeLabel")) < time);
		Assert.Equal("1", Get<GUIText>("BlockBreakCounter").text);
	}

	[Fact]
	public void CompleteLevel_SavesSendsTimeAndNextUnlocks()
	{
		using var g = new Game(null, true);
		g.Play();
		// One tap with no argument plus 1.5 s is enough here for the level to complete and the
		// time report to be sent.
		g.Tap();
		g.Do("wait 1.5");
		Assert.Matches(@"WWW GET: http://www\.stats-server\.example/\w+/levelusagetime\.php\?levelindex=1&leveltype=1&usedtime=\d+", g.Log);
		Assert.Equal("level 1 Cleared", Text("CompleteLevelLabel"));
		// 8 blocks at 10 points each give the +80, which is also saved as the running totals.
		Assert.Equal("+80", Text("CoinsGainedLabel"));
		Assert.Equal((80, 8), (PlayerPrefs.GetInt("TotalScore"), PlayerPrefs.GetInt("TotalBlocksBreaked")));
		var said = g.Do("click NextButton", "wait 3.5");
		Assert.Contains("ACHIEVEMENT_ID_REACH_LEVEL_2", said);
		Assert.False(Shown("CompleteLevelPanel"));
		Assert.Equal(("LEVEL 2", 12, GameStateManager.State.playing), (Text("LevelLabel"), GameManager.GetBlockLeft(), GameStateManager.GetGameState()));
		// Level indices count from 0, so reaching "LEVEL 2" unlocks index 1.
		Assert.Equal(1, GameLevelManager.GetUnlockedLevelMax());
		g.Restart();
		// Both values are read back after a restart, so they must have been saved to PlayerPrefs.
		Assert.Equal((1, 80), (GameLevelManager.GetUnlockedLevelMax(), ScoreManager.GetPoints()));
	}

	[Fact]
	public void BonusHitGivesItsEffectUntilItsTimerEnds()
	{
		using var g = new Game();
		g.Play();
		var bonus = BonusAtBall(g, BonusBlock.BonusType.BallSpeedUp);
		// The bonus object was destroyed when the ball hit it.
		Assert.False(bonus);
		Assert.Contains("PlayOneShot: 4", g.Log);
		Assert.Equal("Speed Up", Text("BonusText0(Clone)"));
		// Speed Up takes the ball from 3 to 4.5, and it drops back to 3 within the next 9 s.
		Assert.Equal(4.5f, BallVelocity.magnitude, 3);
		Assert.Equal(Vector3.one, Find("BallBonusSprite").transform.localScale);
		g.Do("wait 9");
		Assert.Equal(3f, BallVelocity.magnitude, 3);
		Assert.Equal(Vector3.zero, Find("BallBonusSprite").transform.localScale);
	}

	[Fact]
	public void TimeRunsOut_SweeperYesClearsTheBoardAndCompletes()
	{
		using var g = new Game();
		g.Play();
		var said = g.Do("wait 40");
		Assert.Equal(GameStateManager.State.gameover, GameStateManager.GetGameState());
		Assert.True(Shown("GameOverPane"));
		Assert.Matches("PlayOneShot: .*gameover", said);
		// When time runs out the time label is emptied, and a new game starts with one sweeper.
		Assert.Equal(("", "1"), (Text("TimeLabel"), Text("SweeperButtonAmount")));
		g.Do("click SweeperButton");
		Assert.Equal((false, true), (Shown("GameOverPane"), Shown("SweeperPane")));
		said = g.Do("click SweeperYes");
		// Saying yes restarts play with the full 40 s before the sweep has finished.
		Assert.Equal((GameStateManager.State.playing, "40"), (GameStateManager.GetGameState(), Text("TimeLabel")));
		said += g.Do("wait 3");
		Assert.Contains("Analytics event: Sweeper Used On Level 1", said);
		Assert.Contains("PlayOneShot: sweep", said);
		// The default of -1 makes sure the 0 was actually written to PlayerPrefs and not just
		// missing.
		Assert.Equal((0, 0), (SweeperManager.SweeperAmount(), PlayerPrefs.GetInt("SweeperAmount", -1)));
		Assert.Equal(0, GameManager.GetBlockLeft());
		Assert.True(Shown("CompleteLevelPanel"));
	}

	[Fact]
	public void PauseResumeAndBackToTheMainMenu()
	{
		using var g = new Game();
		g.Play();
		g.Tap(7);
		var said = g.Do("click PauseButton");
		string time = Text("TimeLabel");
		// While paused, a tap breaks nothing and 2 s pass without the time label changing.
		Assert.DoesNotContain("PlayOneShot: jump", g.Do("tap", "wait 2"));
		Assert.Contains("Analytics event: Game State: Paused", said);
		// Pausing sets the ball's velocity to zero; resuming brings back the border speed of 3.
		Assert.Equal((true, GameStateManager.State.pause, Vector3.zero, time), (Shown("PausePanel"), GameStateManager.GetGameState(), BallVelocity, Text("TimeLabel")));
		g.Do("click ResumeButton", "wait 1");
		Assert.Equal((false, GameStateManager.State.playing), (Shown("PausePanel"), GameStateManager.GetGameState()));
		Assert.NotEqual(time, Text("TimeLabel"));
		Assert.Equal(3f, BallVelocity.magnitude, 3);
		g.Do("click PauseButton", "click MainMenuButton");
		Assert.Equal((true, false, false), (Shown("MainMenuPanel"), Shown("GamePanel"), Shown("PausePanel")));
		Assert.Equal(GameStateManager.State.menu, GameStateManager.GetGameState());
		Assert.Empty(Blocks);
		Assert.Equal((true, false), (Sound.menuMusic.isPlaying, Sound.bass.isPlaying));
		// The 10 points from the one broken block are saved when leaving for the menu.
		Assert.Equal(10, PlayerPrefs.GetInt("ScorePoints"));
	}

	[Fact]
	public void ShareToFacebookAndTwitterAfterLoggingIn()
	{
		using var g = new Game();
		g.Play();
		g.Tap(7);
		g.Do("wait 40");
		// Play has ended in game over; the share text carries the level's count of 1 block and 10
		// points.
		Assert.Matches(@"FacebookAndroid.showFacebookShareDialog: link=https://\S+, name=.+, caption=.+, "
			+ @"description=I cleared 1 blocks and collected 10 diamonds\. #\w+ #\w+", g.Do("click ShareFacebook"));
		// The first share click only shows the login dialog; the post is made only on the second
		// click.
		var said = g.Do("click ShareTwitter");
		Assert.Contains("TwitterAndroid.showLoginDialog", said);
		Assert.DoesNotContain("postStatusUpdate", said);
		Assert.Matches(@"TwitterAndroid.postStatusUpdate: I cleared 1 blocks and collected 10 diamonds #\w+ http://\S+",
			g.Do("click ShareTwitter"));
	}

	// Frames, over the given seconds, in which a beat tick set the glow.
	static int Ticks(Game g, float seconds)
	{
		var bloom = Get<FastBloom>("Main Camera");
		int ticks = 0;
		// The loop runs seconds / Engine.FrameTime times and waits 0.02 s each time. A frame
		// counts only if the bloom intensity is exactly 0.25, the value a beat tick sets.
		for (int i = 0; i < seconds / Engine.FrameTime; i++)
		{
			g.Do("wait 0.02");
			if (bloom.intensity == 0.25f) ticks++;
		}
		return ticks;
	}

	[Fact]
	public void BeatTicksDriveHaloAndGlow_TimeWarpSlowsThem()
	{
		using var g = new Game();
		g.Play();
		// Normal tempo gives one beat tick per second.
		Assert.Equal(4, Ticks(g, 4));
		var halo = Get<Renderer>("BallHalo");
		while (Get<FastBloom>("Main Camera").intensity != 0.25f) g.Do("wait 0.02");
		Assert.Equal(1f, Tint(halo).a);
		g.Do("wait 0.6");
		// Within 0.6 s after a tick, the halo fades from full alpha to 0.3 and the glow drops
		// below 0.02.
		Assert.Equal(0.3f, Tint(halo).a, 3);
		Assert.True(Get<FastBloom>("Main Camera").intensity < 0.02f);

		Give(BonusBlock.BonusType.BonusTime, Vector3.zero);
		g.Do("wait 1.5");
		Assert.True(Shown("BonusTimeEffect"));
		// Time Warp lowers all three music layers to pitch 0.33, and the beat ticks slow to 2 in 4
		// s.
		Assert.All(new[] { Sound.bass, Sound.arpeggio, Sound.beat }, s => Assert.Equal(0.33f, s.pitch));
		Assert.Equal(2, Ticks(g, 4));
		g.Do("wait 3");
		Assert.False(Shown("BonusTimeEffect"));
		Assert.All(new[] { Sound.bass, Sound.arpeggio, Sound.beat }, s => Assert.Equal(1f, s.pitch));
		g.Do("wait 1");
		Assert.Equal(4, Ticks(g, 4));
		// Ended early (as a new level does) and taken again: the old ramp and timer are stopped.
		Give(BonusBlock.BonusType.BonusTime, Vector3.zero);
		g.Do("wait 0.3");
		// Ending the slow motion 0.3 s after the pick-up must restore pitch 1 even while the old
		// ramp would still be running.
		SoundAnalyzer.DisableSlowMo();
		g.Do("wait 1.5");
		Assert.All(new[] { Sound.bass, Sound.arpeggio, Sound.beat }, s => Assert.Equal(1f, s.pitch));
		Give(BonusBlock.BonusType.BonusTime, Vector3.zero);
		g.Do("wait 5.7");
		// The effect is still shown 5.7 s after the third pick-up, so the earlier pick-up's timer
		// did not end it.
		Assert.True(Shown("BonusTimeEffect"));
	}

	[Fact]
	public void TiltTurnsTheBackgrounds_ShowReadsThemOut()
	{
		using var g = new Game();
		// Outside play the game background stays at 0 while the menu background turns. 225 and
		// -135 are the same angle, so either form passes.
		Assert.Matches(@"screen: background=0 menuBackground=(225|-135) glow=[\d.]+ pitch=1\n", g.Do("tilt 0.5", "wait 0.1", "show"));
		g.Play();
		Assert.Contains("screen: background=45 ", g.Do("show"));
		// A tilt of -3 held for 2 s brings the game background to -90.
		Assert.Contains("screen: background=-90 ", g.Do("tilt -3", "wait 2", "show"));
	}

	[Fact]
	public void Blocks_OrangeAndYellowStepDownFor5_NormalBreaksFor10_RepeatHitsIgnored()
	{
		// Level 3 in the next chapter has an orange block at row 6, column 7, and 16 blocks in
		// all.
		using var g = new Game("levelUnlockedMax", 14);
		g.Do("click PlayButton", "click NextChapter");
		g.Play("Level3", null);
		var b = Block(6, 7);
		var rend = b.GetComponent<Renderer>();
		Assert.Equal((BlockScript.Type.OrangeBlock, "BlockOrange", 16), (b.blockType, rend.material.name, GameManager.GetBlockLeft()));
		b.OnBreak(Vector3.zero, false);
		// Two hits in the same frame count once: orange steps down to yellow and scores 5.
		b.OnBreak(Vector3.zero, false);
		Assert.Equal((BlockScript.Type.YellowBlock, "BlockYellow", 5), (b.blockType, rend.material.name, ScoreManager.GetPoints()));
		Assert.Equal("+5", Text("CoinText5(Clone)"));
		g.Do("wait 0.2");
		b.OnBreak(Vector3.zero, false);
		// After 0.2 s the next hit steps yellow down to white for another 5. The block stays
		// active and shows its white halo.
		Assert.Equal((BlockScript.Type.NormalBlock, "BlockWhite", 10, true), (b.blockType, rend.material.name, ScoreManager.GetPoints(), b.gameObject.activeInHierarchy));
		Assert.True(b.blockHaloWhite.activeInHierarchy);
		g.Do("wait 0.2");
		b.OnBreak(Vector3.zero, false);
		// Breaking the white block scores 10 more (5 + 5 + 10 = 20) and removes it from the count,
		// 16 to 15.
		Assert.Equal((false, 20, 15), (b.gameObject.activeInHierarchy, ScoreManager.GetPoints(), GameManager.GetBlockLeft()));
	}

	[Fact]
	public void Music_SetLayersJumpAndBreakRateDriveTheVolumes()
	{
		using var g = new Game();
		g.Play();
		Assert.Equal((false, true, 1f), (Sound.menuMusic.isPlaying, Sound.bass.isPlaying, Sound.bass.volume));
		// Each music layer starts from its "02" clip.
		Assert.Equal(("bass02", "arpg02", "beat02"), (Sound.bass.clip.name, Sound.arpeggio.clip.name, Sound.beat.clip.name));
		g.Do("tap", "wait 0.1");
		Assert.True(Sound.arpeggio.volume > 0.2f);
		g.Do("wait 1.5");
		// A tap raises the arpeggio above 0.2, and it fades back to 0 within 1.5 s.
		Assert.Equal(0f, Sound.arpeggio.volume);
		Blocks[0].OnBreak(Vector3.zero);
		Blocks[0].OnBreak(Vector3.zero);
		// Blocks[0] is read anew on each call, so the second break may hit the same block again
		// (and be ignored) or another one; 2 or 3 are counted.
		int broken = 8 - GameManager.GetBlockLeft();
		Assert.InRange(broken, 2, 3);
		g.Do("wait 1.1");
		// The beat volume follows the break counter at a tenth per block, so 3 broken gives 0.3; 4
		// s later both are back at 0.
		Assert.Equal((broken.ToString(), broken / 10f), (Get<GUIText>("BlockBreakCounter").text, Sound.beat.volume));
		g.Do("wait 4");
		Assert.Equal(("0", 0f), (Get<GUIText>("BlockBreakCounter").text, Sound.beat.volume));
	}

	[Fact]
	public void Ball_RunsAnticlockwiseAndTurnsBackAfterOneBlock()
	{
		using var g = new Game();
		g.Play();
		var turns = new System.Collections.Generic.List<Vector3> { BallVelocity };
		for (int i = 0; i < 250; i++)
		{
			g.Do("wait 0.02");
			// Only changes of velocity are recorded, over 250 × 0.02 = 5 s.
			if (!turns[^1].Equals(BallVelocity)) turns.Add(BallVelocity);
		}
		// Each turn is a quarter turn to the left, at the border speed.
		Assert.True(turns.Count >= 5);
		for (int i = 1; i < turns.Count; i++)
			Assert.Equal(new Vector3(-turns[i - 1].y, turns[i - 1].x, 0), turns[i]);
		Assert.Equal(3f, turns[0].magnitude);
		// A tap is sent every 40 steps until a block breaks.
		for (int i = 0; i < 400 && GameManager.GetBlockLeft() == 8; i++) g.Do(i % 40 == 0 ? "tap" : "wait 0.02");
		var (v, p) = (BallVelocity, Find("Ball").transform.position);
		// A positive dot product of velocity and position means the ball now heads away from the
		// centre, at 3.5.
		Assert.True(v.x * p.x + v.y * p.y > 0);
		Assert.Equal(3.5f, v.magnitude, 3);
	}

	[Fact]
	public void Fireball_BreaksThroughOnItsOwnTimer()
	{
		using var g = new Game();
		g.Play();
		BonusAtBall(g, BonusBlock.BonusType.FireBall);
		// The fireball effect replaces the normal ball trail.
		Assert.Equal((true, false), (Shown("FireballEffect"), Shown("BallTrail0")));
		g.Do("wait 0.5", "tap", "wait 1");
		// A single tap during the fireball breaks at least two of the 8 blocks.
		Assert.True(GameManager.GetBlockLeft() <= 6);
		g.Do("wait 3");
		Assert.Equal((false, true), (Shown("FireballEffect"), Shown("BallTrail0")));
	}

	[Fact]
	public void BallBonuses_ScaleBonusesShareOneTimerThatANewBonusRestarts()
	{
		using var g = new Game();
		g.Play();
		var ball = Find("Ball").transform;
		BonusAtBall(g, BonusBlock.BonusType.BallScaleUp);
		// Scale Up multiplies the base scale of 0.007 and collider radius of 0.07 by 1.5.
		Assert.Equal(0.0105f, ball.localScale.x, 5);
		Assert.Equal(0.105f, Get<SphereCollider>("Ball").radius, 5);
		g.Do("wait 5");
		BonusAtBall(g, BonusBlock.BonusType.BallScaleDown);
		// Scale Down gives 0.6 times the base, and the new bonus restarts the shared timer.
		Assert.Equal(0.0042f, ball.localScale.x, 5);
		Assert.Equal("Scale Down", Text("BonusText3(Clone)"));
		g.Do("wait 5");
		// 5 s after Scale Down the ball is still small, so the restarted timer ignores the 5 s
		// already spent under Scale Up; by 9.5 s it has ended.
		Assert.Equal(0.0042f, ball.localScale.x, 5);
		g.Do("wait 4.5");
		Assert.Equal(0.007f, ball.localScale.x, 5);
		Assert.Equal(0.07f, Get<SphereCollider>("Ball").radius, 5);
	}

	[Fact]
	public void BoardBonuses_DiamondBombLightningAndClones()
	{
		using var g = new Game();
		g.Play();
		Give(BonusBlock.BonusType.BonusScore, Vector3.zero);
		Assert.Matches("PlayOneShot: .*coin", g.Log);
		// BonusScore adds 100 both to the points and to the level's coin count.
		Assert.Equal((100, 100), (ScoreManager.GetPoints(), GameManager.GetCoinGainedAtLevel()));
		Give(BonusBlock.BonusType.Explosion, Block(6, 9).transform.position);
		Assert.Equal(new[] { 11, 12 }, Blocks.Select(b => b.getBlockIndex()[0]).Distinct().OrderBy(c => c));
		// The explosion at column 9's position clears columns 9 and 10, leaving the 4 blocks of
		// columns 11 and 12.
		Assert.Equal(4, GameManager.GetBlockLeft());
		// A Lightning picked up under one column of blocks clears it.
		var at = Find("Ball").transform;
		// The wait goes on until the ball is below centre with x between 0.09 and 0.19, or for at
		// most 500 steps.
		for (int i = 0; i < 500 && !(at.position.y < 0 && at.position.x > 0.09f && at.position.x < 0.19f); i++) g.Do("wait 0.02");
		BonusAtBall(g, BonusBlock.BonusType.ExplosionPlus);
		g.Do("wait 1");
		// The lightning clears one of the two columns left, 4 to 2.
		Assert.Equal(2, GameManager.GetBlockLeft());
		Assert.Single(Blocks.Select(b => b.getBlockIndex()[0]).Distinct());
		g.Sweep();
		g.Do("wait 1.5");
		Give(BonusBlock.BonusType.MultiBall, Vector3.zero);
		// MultiBall makes two clones, tagged Miniball.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Miniball").Length);
		g.Do("click NextButton", "wait 0.3");
		// Moving to the next level removes the clones.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Miniball"));
	}

	[Fact]
	public void Clones_RunTheBordersPastTheBall_ThenATapSendsEachIntoABlock()
	{
		using var g = new Game();
		g.Play();
		Give(BonusBlock.BonusType.MultiBall, Vector3.zero);
		g.Do("wait 15");
		// Without a tap, both clones are still running after 15 s.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Miniball").Length);
		g.Do("tap", "wait 1.5");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Miniball"));
		// After the tap each clone breaks one or two blocks, so 2 to 4 of the 8 are gone.
		Assert.InRange(GameManager.GetBlockLeft(), 4, 6);
	}

	// Puts the blocks away and back (each rolls for a hidden bonus again) until one of them shows one.
	static BlockScript Roll(Game g, int rounds, params BlockScript[] blocks)
	{
		// The countdown is stopped so the rounds do not end in game over.
		GameTimeManager.ShouldCountDown(false);
		BlockScript shown = null;
		for (int i = 0; i < rounds && shown == null; i++)
		{
			// Disabling and enabling each block makes it roll again for a hidden bonus.
			foreach (var b in blocks) { b.gameObject.SetActive(false); b.gameObject.SetActive(true); }
			// 1.05 s is waited for the bonus-inside effect to show.
			g.Do("wait 1.05");
			shown = blocks.FirstOrDefault(b => b.bonusInsideEffect.activeInHierarchy);
		}
		// This is null if no block showed a bonus in all the rounds.
		return shown;
	}

	[Fact]
	public void HiddenBonus_ComesOutOfItsBlockLater_NoneOnLevel1_NotKeptByABlockPutAway()
	{
		using var g = new Game("levelUnlockedMax", 1);
		g.Play("Level2");
		var b = Roll(g, 100, Blocks);
		b.OnBreak(Vector3.zero);
		// The hidden bonus appears only about 0.3 s after the break, at the block's own position.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bonus"));
		g.Do("wait 0.3");
		var bonus = Assert.Single(GameObject.FindGameObjectsWithTag("Bonus"));
		Assert.Equal(b.transform.position, bonus.transform.position);
		Assert.Contains(bonus.GetComponent<BonusBlock>().bonusType, new[] { BonusBlock.BonusType.BonusTime, BonusBlock.BonusType.BonusScore });
		// A block that level 1 uses too is left holding a bonus.
		Assert.NotNull(Roll(g, 200, Block(6, 10), Block(6, 11), Block(7, 10), Block(7, 11)));
		g.Do("click PauseButton", "click MainMenuButton");
		g.Play();
		// Back on level 1 the same blocks no longer show the earlier bonus, and none is rolled in
		// 20 rounds.
		Assert.Null(Roll(g, 20, Blocks));
	}

	[Fact]
	public void Sweeper_NoGoesBackToGameOver_NoneLeftDoesNothing()
	{
		using (var g = new Game())
		{
			g.Play();
			var said = g.Do("wait 40", "click SweeperButton", "click SweeperNo");
			Assert.Contains("Analytics event: GameOver -> Sweeper Use Pane -> Sweeper Not Used", said);
			// Saying no returns to the game over pane and keeps the one sweeper.
			Assert.Equal((true, false, 1), (Shown("GameOverPane"), Shown("SweeperPane"), SweeperManager.SweeperAmount()));
		}
		using (var g = new Game("SweeperAmount", 0))
		{
			g.Play();
			g.Do("wait 40", "click SweeperButton");
			// With no sweepers left, the button leaves the game over pane open and opens nothing.
			Assert.Equal((true, false, "0"), (Shown("GameOverPane"), Shown("SweeperPane"), Text("SweeperButtonAmount")));
		}
	}

	[Fact]
	public void Tutorial_ShownOnceForLevels1And2_HiddenOtherwise()
	{
		using var g = new Game("levelUnlockedMax", 2, "showedTutLevel1", 1);
		g.Play();
		// The saved showedTutLevel1 flag hides level 1's tutorial.
		Assert.False(Shown("TutorialScreen"));
		g.Do("click PauseButton", "click MainMenuButton");
		g.Play("Level2");
		Assert.True(Shown("TutorialText"));
		g.Sweep();
		g.Do("wait 1.5", "click NextButton", "wait 3.5");
		// Completing level 2 moves to index 2, which has no tutorial.
		Assert.Equal((2, false), (GameLevelManager.GetCurrentLevelIndex(), Shown("TutorialScreen")));
		g.Restart();
		g.Play("Level2");
		// After a restart level 2's tutorial stays hidden, since it is shown only once.
		Assert.False(Shown("TutorialScreen"));
	}

	[Fact]
	public void LevelIndex_ClampedToUnlocked_LastLevelStays_Level15Achievement()
	{
		using (var g = new Game("level", 10, "levelUnlockedMax", 3))
		{
			// A saved level of 10 is clamped to the 3 unlocked.
			Assert.Equal(3, GameLevelManager.GetCurrentLevelIndex());
			Assert.Same(GameLevelManager.GetLevelWithIndex(3), GameLevelManager.GetLevelWithIndex(10));
		}
		using (var g = new Game("levelUnlockedMax", 59))
		{
			// Any index past the last level gives the same level object as the last one.
			Assert.Same(GameLevelManager.GetLevelWithIndex(59), GameLevelManager.GetLevelWithIndex(70));
			g.Do("click PlayButton", "click NextChapter", "click NextChapter", "click NextChapter", "click NextChapter");
			var said = g.Play("Level12", null);
			Assert.Contains("ACHIEVEMENT_ID_REACH_LEVEL_15", said);
			g.Sweep();
			g.Do("wait 1.5", "click NextButton", "wait 3.5");
			// Completing the last level shows "LEVEL 60" again and leaves the unlocked maximum at
			// 59.
			Assert.Equal(("LEVEL 60", 59), (Text("LevelLabel"), GameLevelManager.GetUnlockedLevelMax()));
		}
	}

	[Fact]
	public void LevelPane_ShowsTheBonusesUnlockedAtThatLevel()
	{
		using var g = new Game("levelUnlockedMax", 1);
		g.Play("Level2");
		// Level 2 shows one unlocked bonus, Time Warp, and leaves the second slot hidden.
		Assert.Equal((true, false, "Time Warp \n Unlocked"), (Shown("Unlocked1"), Shown("Unlocked2"), Text("BonusLabel1")));
		var pane = Get<UnlockedBonusAtLevel>("UnlockedBonus");
		pane.Activate(7);
		// Activate(7) fills both slots, with labels and icons that follow the bonus order.
		Assert.Equal(("Scale Down \nUnlocked", "Scale Up \nUnlocked"), (Text("BonusLabel1"), Text("BonusLabel2")));
		Assert.Equal(("BonusIcon3", "BonusIcon4"), (Get<UI2DSprite>("BonusIcon1").sprite2D.name, Get<UI2DSprite>("BonusIcon2").sprite2D.name));
		pane.Activate(0);
		// Activate(0) has nothing to show.
		Assert.False(Shown("Unlocked1"));
	}
}
