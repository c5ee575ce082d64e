/*
 * Drives the five bonus mini-games from start to finish through the Game harness, using commands
 * such as clicks, waits and shots, then checks scene names, the sprites and numbers shown,
 * animation clips, collider states and saved prefs. Bonus(n) enters game n from the menu by paging
 * through level select, while LevelFiveWon reaches bonus game one the other way, by winning level
 * 5. Obj, Clips and Live look objects up by exact name in Engine.Objects, so each name must match
 * exactly one object. The tests read MiniGameUIManager.instance and MiniGameControl.instance
 * directly, so these reads only work once a bonus scene has loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusGameTests
{
	/// <summary>
	/// From the menu into bonus game n through its level select page, the game open by a best score.
	/// </summary>
	static Game Bonus(int n, params string[] prefs)
	{
		var game = Game.Menu(prefs.Append("Miniscore" + n + "=1").ToArray());
		game.Run("click playBtn");
		// Pages are turned n-1 times, so for n=4 pageRightBtn is clicked three times before
		// bonusSlot is taken on the fourth page; the 0.1 s wait then lets the bonus scene load.
		for (int page = 1; page < n; page++)
			game.Run("click pageRightBtn");
		game.Run("click bonusSlot", "wait 0.1");
		return game;
	}

	/// <summary>
	/// Single throws when no object or several objects share the name, so a renamed or duplicated
	/// object fails the test at the lookup.
	/// </summary>
	static GameObject Obj(string name) => Engine.Objects.Single(g => g.name == name);

	/// <summary>
	/// Joins the current clip of name1 to name{count} with spaces; Clips("Hoop", 3) gives "Start
	/// End End" when only Hoop1 was last told to play Start.
	/// </summary>
	static string Clips(string name, int count) =>
		string.Join(" ", Enumerable.Range(1, count).Select(i => Obj(name + i).animation.clip));

	/// <summary>
	/// Reads the collider's enabled flag; in the tests below a target that has been scored reads
	/// false here.
	/// </summary>
	static bool Live(string name) => Obj(name).collider.enabled;

	/// <summary>
	/// Reads the prefs file from disk, so it checks what was actually written, and Game.Line picks
	/// the text after "key=" from the joined lines.
	/// </summary>
	static string Prefs(Game game, string key) => Game.Line(string.Join("\n", File.ReadAllLines(game.PrefsPath)), key + "=");

	/// <summary>
	/// Level 5 won, with its level-up panel up.
	/// </summary>
	static Game LevelFiveWon()
	{
		// Level 5 is cleared by shooting all five slots; the 10 s wait is long enough for the
		// level-up panel to appear.
		var game = Game.Level(5);
		for (int i = 0; i < 5; i++)
			game.Shoot(i);
		game.Run("wait 10");
		return game;
	}

	[Fact]
	public void WinningLevelFiveOffersBonusGameOneWhichThenShowsOnLevelSelect()
	{
		using var game = LevelFiveWon();
		var won = game.Show();
		Assert.Contains("sprite MiniGameBtn", won);
		Assert.DoesNotContain("sprite NextLevelBtn", won);
		// The click first goes through the Load scene, and only after another 0.1 s does MiniGame1
		// open at level number 1.
		game.Run("click MiniGameBtn");
		Assert.Equal("Load", Engine.SceneName);
		game.Run("wait 0.1");
		Assert.Equal("MiniGame1", Engine.SceneName);
		Assert.Equal("1", game.Number("Level"));
		// Leaving by the pause menu returns to level select, where the first bonus slot now shows
		// the LMini sprite.
		game.Run("click PauseBtn", "click PauseMenuBtn", "wait 0.1");
		Assert.Equal("LMini", game.Sprite("bonusSlot"));
	}

	[Fact]
	public void TheBonusSlotOfAnOpenPageStartsThatGame()
	{
		using var game = Bonus(4);
		var shown = game.Run("wait 1", "show");
		Assert.Equal("MiniGame4", Engine.SceneName);
		Assert.Contains("number Level 4", shown);
		Assert.Contains("number Score 0", shown);
		Assert.Contains("sprite PauseBtn PauseBg", shown);
		Assert.Contains("playing BackSound5", shown);
		Assert.DoesNotContain("sprite ChangeBtn", shown);
		// The clock is already running: one second after entry less than 60 s is left.
		Assert.True(MiniGameUIManager.instance.m_leftTime < 60);
	}

	[Fact]
	public void HoopsOpenInTurnAndEachBallThroughOneScoresAndClosesIt()
	{
		using var game = Bonus(1);
		// All three hoops start closed, then open in turn: Hoop1 at 0.7 s, Hoop2 at 1.45 s, and at
		// 2.25 s Hoop1 has moved on to Loop while Hoop3 starts.
		Assert.Equal("End End End", Clips("Hoop", 3));
		game.Run("wait 0.7");
		Assert.Equal("Start End End", Clips("Hoop", 3));
		game.Run("wait 0.75");
		Assert.Equal("Start Start End", Clips("Hoop", 3));
		game.Run("wait 0.8");
		Assert.Equal("Loop Start Start", Clips("Hoop", 3));
		// A ball through the open Hoop2 scores 200, shows the Score200 popup, spawns a HoopFire
		// object and disables HoopSnare2, and the hoop keeps looping until it closes 1.3 s later.
		game.Shoot(1);
		Assert.Equal("200", game.Number("Score"));
		Assert.True(Obj("ScorePopup").activeInHierarchy);
		Assert.Equal("Score200", Obj("ScorePopupPicture").renderer.material.name);
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("HoopFire"));
		Assert.False(Live("HoopSnare2"));
		Assert.Equal("Loop", Obj("Hoop2").animation.clip);
		game.Run("wait 1.3");
		Assert.Equal("End", Obj("Hoop2").animation.clip);
		game.Shoot(0);
		// After two hoops control is still on; the third hoop brings the score to 600 (3 × 200),
		// and only then is control turned off.
		Assert.True(MiniGameControl.instance.m_CanControl);
		game.Shoot(2);
		Assert.Equal("600", game.Number("Score"));
		Assert.False(MiniGameControl.instance.m_CanControl);
	}

	[Fact]
	public void EachBatHitScoresAndTheLastOpensTheDoorAndRaisesTheGuns()
	{
		using var game = Bonus(2);
		Assert.Equal("Start", Obj("CageDoor").animation.clip);
		game.Shoot(0);
		Assert.Equal("200", game.Number("Score"));
		// The hit bat plays End and loses its collider while the other four keep Begin; five bats
		// at 200 each give 1000.
		Assert.Equal("End Begin Begin Begin Begin", Clips("Bat", 5));
		Assert.False(Live("Bat1"));
		for (int i = 1; i < 5; i++)
			game.Shoot(i);
		Assert.Equal("1000", game.Number("Score"));
		Assert.Equal("EndNow", Obj("CageDoor").animation.clip);
		Assert.False(MiniGameControl.instance.m_CanControl);
		game.Run("wait 1");
		var gun = Obj("CageGun1").transform;
		// One second after the last bat the guns have risen above y = 5 and turned away from
		// forward: a dot product below 0.9 means more than about 26 degrees.
		Assert.True(gun.localPosition.y > 5);
		Assert.True(Vector3.Dot(gun.forward, Vector3.forward) < 0.9f);
		Assert.Equal("layDown", Obj("CageGunModel1").animation.clip);
	}

	[Fact]
	public void ABallThroughASnareScoresShowsItAndClosesItsNet()
	{
		using var game = Bonus(3);
		// Each snare's show renderer stays hidden and its net collider stays off until a ball
		// passes that snare; four snares give 800.
		Assert.False(Obj("LionSnareShow1").renderer.enabled);
		Assert.False(Live("LionNet1"));
		game.Shoot(0);
		Assert.Equal("200", game.Number("Score"));
		Assert.True(Obj("LionSnareShow1").renderer.enabled);
		Assert.Equal("Take 001", Obj("LionNet1").animation.clip);
		Assert.True(Live("LionNet1"));
		Assert.False(Live("LionSnare1"));
		Assert.False(Obj("LionSnareShow2").renderer.enabled);
		for (int i = 1; i < 4; i++)
			game.Shoot(i);
		Assert.Equal("800", game.Number("Score"));
		Assert.False(MiniGameControl.instance.m_CanControl);
	}

	[Fact]
	public void ReelsShrinkAndGrowInTheirOwnTimeAndEachHitTurnsOneDead()
	{
		using var game = Bonus(5);
		var reels = Enumerable.Range(1, 5).Select(i => Obj("Reel" + i).transform).ToArray();
		var seen = reels.Select(r => new List<float>()).ToArray();
		// 350 frames of 0.02 s sample seven seconds of every reel's scale, and x must equal y on
		// every frame.
		for (int frame = 0; frame < 350; frame++)
		{
			game.Run("wait 0.02");
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(reels[i].localScale.x, reels[i].localScale.y);
				seen[i].Add(reels[i].localScale.x);
			}
		}
		// Each reel shrinks to 0.3 within three decimal places and is later back at exactly 1;
		// because the frames of the minimum differ between reels, they do not move in lockstep.
		Assert.All(seen, s => Assert.Equal(0.3f, s.Min(), 3));
		Assert.All(seen, s => Assert.True(s.LastIndexOf(1f) > s.IndexOf(s.Min())));
		Assert.True(seen.Select(s => s.IndexOf(s.Min())).Distinct().Count() > 1);
		for (int i = 0; i < 5; i++)
			game.Shoot(i);
		Assert.Equal("1000", game.Number("Score"));
		Assert.All(reels, r => Assert.Equal("ReelDead", r.gameObject.renderer.material.name));
		Assert.False(MiniGameControl.instance.m_CanControl);
	}

	[Fact]
	public void AWinAddsTheUnfiredBallsAndTheTimeLeftThenShowsResultBestAndStarsAndSavesTheBest()
	{
		using var game = Bonus(1);
		for (int i = 0; i < 3; i++)
			game.Shoot(i);
		var counting = game.Run("wait 2.3", "show");
		// Three hoops give 600, and after 2.3 s the two of the five balls left unfired have added
		// 100 each, giving 800.
		Assert.Equal("800", Game.Line(counting, "number Score "));
		Assert.Equal(2, Engine.Objects.Count(g => g.name.StartsWith("NBall") && !g.activeInHierarchy));
		Assert.DoesNotContain("sprite NextLevelBtn", counting);
		var won = game.Run("wait 4", "show");
		int result = int.Parse(Game.Line(won, "number Result "));
		// The time bonus is 1000 × left / 60, so a result between 1650 and 1800 means at least 51
		// s were left; the result also becomes Best and overwrites the seeded Miniscore1 value of
		// 1.
		Assert.InRange(result - 800, 850, 1000);
		Assert.Equal(result.ToString(), Game.Line(won, "number Best "));
		Assert.Equal(result.ToString(), Prefs(game, "Miniscore1"));
		Assert.Equal(3, new[] { "LeftStar", "MiddleStar", "RightStar" }.Count(n => won.Contains("sprite " + n + " Star")));
		Assert.Contains("sprite NextLevelBtn NextBtn", won);
		Assert.DoesNotContain("sprite PauseBtn ", won);
		using var late = Bonus(1);
		late.Run("wait 54");
		for (int i = 0; i < 3; i++)
			late.Shoot(i);
		// Read straight after the last hit, so that the expected result can be worked out exactly:
		// with 5.1 s left it is (int)(800 + 85) = 885.
		float left = MiniGameUIManager.instance.m_leftTime;
		won = late.Run("wait 6", "show");
		Assert.Contains("sprite NextLevelBtn NextBtn", won);
		Assert.Equal(((int)(800 + 1000f * (left / 60))).ToString(), Game.Line(won, "number Result "));
	}

	[Fact]
	public void PauseHoldsTheClockRestartStartsOverTheClockRunsOutAndTheMenuButtonLeaves()
	{
		using var game = Bonus(4);
		var paused = game.Run("click PauseBtn", "show");
		// Pause sets the time scale to 0, so m_leftTime stays exactly the same across a one-second
		// wait; Continue sets it back to 1.
		Assert.Contains("timescale 0", paused);
		Assert.Contains("sprite ContinueBtn", paused);
		Assert.DoesNotContain("sprite PauseBtn ", paused);
		float left = MiniGameUIManager.instance.m_leftTime;
		game.Run("wait 1");
		Assert.Equal(left, MiniGameUIManager.instance.m_leftTime);
		var resumed = game.Run("click ContinueBtn", "show");
		Assert.Contains("timescale 1", resumed);
		Assert.Contains("sprite PauseBtn PauseBg", resumed);
		Assert.DoesNotContain("sprite ContinueBtn", resumed);
		game.Shoot(0);
		Assert.Equal("200", game.Number("Score"));
		// Restart starts over completely: the score is 0, LionSnare1 is live again, all 6 balls
		// are back and the clock is at 60 when rounded to a whole number.
		game.Run("click PauseBtn", "click PauseRestartBtn");
		Assert.Equal("0", game.Number("Score"));
		Assert.True(Live("LionSnare1"));
		Assert.Equal(6, MiniGameControl.instance.mGunSpace.getLeftBalls());
		Assert.Equal(60, MiniGameUIManager.instance.m_leftTime, 0);
		// Waiting 60.5 s outlasts the 60 s clock, so the failure dialog's text sprite name starts
		// with timeOut, and FailedRestartBtn removes the dialog again.
		var timeOut = game.Run("wait 60.5", "show");
		Assert.StartsWith("timeOut", Game.Line(timeOut, "sprite DialogText "));
		Assert.Contains("sprite FailedMenuBtn", timeOut);
		game.Run("click FailedRestartBtn");
		Assert.Null(game.Sprite("DialogText"));
		Assert.Equal(60, MiniGameUIManager.instance.m_leftTime, 0);
		game.Run("click PauseBtn", "click PauseMenuBtn", "wait 0.1");
		// The menu button leaves to MainUI on the first level-select page, titled C1.
		Assert.Equal("MainUI", Engine.SceneName);
		Assert.Equal("C1", game.Sprite("selectTitle"));
	}

	[Fact]
	public void NextGoesBackToTheFollowingLevelAfterItsCartoonOrToTheMenuFromLevelSelect()
	{
		using (var game = LevelFiveWon())
		{
			game.Run("click MiniGameBtn", "wait 0.1");
			for (int i = 0; i < 3; i++)
				game.Shoot(i);
			// Next from a bonus game entered after level 5 goes to the playball scene, where the
			// movie01 cartoon plays before any level number is shown.
			game.Run("wait 7", "click NextLevelBtn", "wait 0.1");
			Assert.Equal("playball", Engine.SceneName);
			Assert.True(Obj("Movie").activeInHierarchy);
			Assert.Equal("movie01", UIManager.instance.mScroll.mMovieMater.mainTexture.name);
			Assert.Null(game.Number("Level"));
			// At 6.4 s the cartoon and its sound have stopped and the Title2 scroll is fading in,
			// so its alpha lies between 0.1 and 0.9.
			game.Run("wait 6.4");
			Assert.DoesNotContain("playing", game.Show());
			Assert.False(Obj("Movie").activeInHierarchy);
			Assert.Equal("Title2", Obj("ScrollTitle").renderer.material.name);
			Assert.InRange(Obj("ScrollLevel2").renderer.material.color.a, 0.1f, 0.9f);
			// About 14 s after Next, level 6 is running with BackSound2, the sence2 prefab and the
			// Wall2 look, and mMiniGameInLevel has been cleared to -1.
			game.Run("wait 7.6");
			var shown = game.Show();
			Assert.Equal("6", Game.Line(shown, "number Level "));
			Assert.Contains("playing BackSound2", shown);
			Assert.NotNull(GameObject.Find("sence2(Clone)"));
			Assert.Equal("Wall2", Obj("bounceWallLook").renderer.material.name);
			Assert.Equal(-1, Once.instance.mMiniGameInLevel);
		}
		using (var game = Game.Level(10))
		{
			for (int i = 0; i < 5; i++)
				game.Shoot(i);
			game.Run("wait 10", "click MiniGameBtn", "wait 0.1");
			for (int i = 0; i < 5; i++)
				game.Shoot(i);
			// After level 10 and its bonus game, Next leads on to level 11, whose help page shows
			// HelpRight2.
			game.Run("wait 9", "click NextLevelBtn", "wait 14.1", "click TurnHelpCloseBtn", "click HelpBtn");
			Assert.Equal("11", game.Number("Level"));
			Assert.Equal("HelpRight2", UIManager.instance.mHelpShow.GetComponent<UISprite>().material.name);
		}
		using (var game = Bonus(2))
		{
			for (int i = 0; i < 5; i++)
				game.Shoot(i);
			// A bonus game opened from level select has no level to continue, so Next goes back to
			// MainUI.
			game.Run("wait 9", "click NextLevelBtn", "wait 0.1");
			Assert.Equal("MainUI", Engine.SceneName);
			Assert.Equal("C1", game.Sprite("selectTitle"));
		}
	}

	[Fact]
	public void EachGameScoresATargetOnceFailsOnItsLastBallWithTheCountLeftAndRestartsWhole()
	{
		// Each tuple gives the game, its first target, the number of targets and the number of
		// balls; every ball is fired at slot 0, so only the first ball scores and the others miss
		// the closed target.
		foreach (var (n, target, targets, balls) in new[] { (1, "HoopSnare1", 3, 5), (2, "Bat1", 5, 9), (3, "LionSnare1", 4, 8), (4, "LionSnare1", 5, 6), (5, "Reel1", 5, 10) })
		{
			using var game = Bonus(n);
			for (int i = 0; i < balls; i++)
				game.Shoot(0);
			Assert.Equal("200", game.Number("Score"));
			var failed = game.Run("wait 2", "show");
			Assert.Contains("sprite FailedRestartBtn", failed);
			Assert.DoesNotContain("timeOut", Game.Line(failed, "sprite DialogText "));
			// The log line counts the targets: for game 3 it reads "Left:3 In:1 Max:4 Time:False",
			// and Time:False marks a failure by running out of balls, not time.
			Assert.Contains($"Left:{targets - 1} In:1 Max:{targets} Time:False", game.Output);
			game.Run("click FailedRestartBtn");
			Assert.Equal("0", game.Number("Score"));
			Assert.True(Live(target));
			Assert.Equal(balls, MiniGameControl.instance.mGunSpace.getLeftBalls());
		}
	}

	[Fact]
	public void TheWinPanelsStarsCountTheBonusGamesOwnThresholds()
	{
		using var game = Bonus(2);
		// Boundary pairs pin the two thresholds for game 2: 1250 reaches two stars and 1500
		// reaches three, while the score just below each gives one star fewer.
		foreach (var (score, count) in new[] { (1249, 1), (1250, 2), (1499, 2), (1500, 3) })
		{
			MiniGameUIManager.instance.m_StarRule.setStarsFromScore(score, 2);
			Assert.Equal(count, new[] { "LeftStar", "MiddleStar", "RightStar" }.Count(n => Obj(n).active));
		}
	}
}
