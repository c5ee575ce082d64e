/*
 * Drives the MainUI scene through the Game harness and checks its screens: music, help, full
 * screen, exit, Game Center and level select. It also checks that saved prefs become unlocked
 * slots and star counts. Page reduces a shown screen to one line of sprite names, so a whole level
 * select page can be compared in one assertion. The ratio theory checks that the screen size alone
 * picks the platform version string and the home button's place.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// The title and each slot's sprite ("-" when hidden) with ":stars" when any show.
	/// </summary>
	static string Page(Game game)
	{
		// Builds one token per name from the shown screen. A slot showing L1 with three star
		// sprites becomes L1:3, and a slot with no sprite line becomes -.
		var shown = game.Show();
		var names = new[] { "selectTitle", "slot1", "slot2", "slot3", "slot4", "slot5", "bonusSlot" };
		return string.Join(" ", names.Select(n =>
		{
			int stars = shown.Split('\n').Count(l => l.StartsWith("sprite " + n + "Star"));
			return (Game.Line(shown, "sprite " + n + " ") ?? "-") + (stars > 0 ? ":" + stars : "");
		}));
	}

	[Fact]
	public void TheMenuOpensWithMusicAndSignInAndOnLevelSelectAfterAGame()
	{
		using var game = Game.Menu();
		var shown = game.Show();
		Assert.Equal("MainUI", Engine.SceneName);
		Assert.Contains("sprite playBtn Play", shown);
		Assert.DoesNotContain("sprite selectTitle", shown);
		Assert.Contains("playing MainUIBack", shown);
		Assert.Contains("CloackNative: signed in to Game Center", game.Output);
		// A return from a game is simulated by setting Once's flag and state 0 before loading
		// Load. The menu then opens on level select and does not sign in again.
		Once.instance.mIsReturnFromGame = true;
		GlobalData.instance.mNowState = 0;
		Application.LoadLevel("Load");
		shown = game.Run("wait 0.1", "show");
		Assert.Equal("MainUI", Engine.SceneName);
		Assert.Contains("sprite selectTitle C1", shown);
		Assert.DoesNotContain("sprite playBtn", shown);
		Assert.DoesNotContain("signed in", shown);
	}

	[Fact]
	public void TheMusicButtonStopsTheMusicAndStartsItAgain()
	{
		using var game = Game.Menu();
		var off = game.Run("click musicBtn", "show");
		Assert.Contains("sprite musicBtn Music_disable", off);
		Assert.DoesNotContain("playing", off);
		var on = game.Run("click musicBtn", "show");
		Assert.Contains("sprite musicBtn music_normal", on);
		Assert.Contains("playing MainUIBack", on);
	}

	[Fact]
	public void HelpFreezesTimeFlipsItsPagesAndClosesByButtonOrAPressOutside()
	{
		using var game = Game.Menu();
		var help = game.Run("click helpBtn", "show");
		Assert.Contains("sprite helpPage Main", help);
		Assert.Contains("sprite helpChangeBtn RightBtn", help);
		Assert.Contains("timescale 0", help);
		Assert.DoesNotContain("sprite playBtn", help);
		Assert.DoesNotContain("sprite musicBtn", help);
		Assert.Equal("LeftBtn", Game.Line(game.Run("click helpChangeBtn", "show"), "sprite helpChangeBtn "));
		Assert.Equal("RightBtn", Game.Line(game.Run("click helpChangeBtn", "show"), "sprite helpChangeBtn "));
		var closed = game.Run("click helpCloseBtn", "show");
		Assert.DoesNotContain("sprite helpPage", closed);
		Assert.Contains("sprite playBtn Play", closed);
		Assert.Contains("timescale 1", closed);
		// A press at 100 300 lies outside the help box, so it closes help just like the close
		// button and restores time scale 1.
		game.Run("click helpBtn", "press 100 300");
		Assert.Null(game.Sprite("helpPage"));
		Assert.Equal("Play", game.Sprite("playBtn"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheHelpBoxKeepsPressesInsideAndClosesOnItsEdges()
	{
		using var game = Game.Menu();
		// Presses at 111 21 and 839 569 stay open, while x 110 or 840 and y 20 or 570 close. The
		// box therefore keeps presses from 111 to 839 across and from 21 to 569 down.
		foreach (var (x, y, closes) in new[] { (111, 21, false), (839, 569, false), (110, 300, true), (840, 300, true), (500, 20, true), (500, 570, true) })
		{
			game.Run("click helpBtn", $"press {x} {y}");
			Assert.Equal(closes, game.Sprite("helpPage") == null);
			game.Run("click helpCloseBtn");
		}
	}

	[Fact]
	public void ScreenButtonsAndKeysSwitchFullScreenAndExitEndsThePlayer()
	{
		using var game = Game.Menu();
		var launch = game.Show();
		Assert.Contains("fullscreen on", launch);
		Assert.DoesNotContain("sprite fullScreenBtn", launch);
		var window = game.Run("click backScreenBtn", "show");
		Assert.Contains("fullscreen off", window);
		Assert.Contains("sprite fullScreenBtn", window);
		Assert.DoesNotContain("sprite backScreenBtn", window);
		var full = game.Run("click fullScreenBtn", "show");
		Assert.Contains("fullscreen on", full);
		Assert.Contains("sprite backScreenBtn", full);
		Assert.DoesNotContain("sprite fullScreenBtn", full);
		// F leaves full screen and Escape turns it back on.
		game.Run("key F");
		Assert.False(Screen.fullScreen);
		game.Run("key Escape");
		Assert.True(Screen.fullScreen);
		game.Run("click exitBtn");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void GameCenterShowsAfterLevelSelectAndOpensTheLeaderboard()
	{
		using var game = Game.Menu();
		Assert.Null(game.Sprite("gameCenterBtn"));
		// The Game Center button appears only after the level select page has been visited.
		game.Run("click playBtn", "click homeBtn");
		Assert.Equal("GameCenter", game.Sprite("gameCenterBtn"));
		Assert.Contains("CloackNative: leaderboard shows 0", game.Run("click gameCenterBtn"));
	}

	[Fact]
	public void LevelSelectShowsSavedProgressAndPagesOneToSix()
	{
		// MaxLevel=7 opens levels 1 to 7, the score keys set stars, and Miniscore1 opens the first
		// bonus slot.
		using var game = Game.Menu("MaxLevel=7", "score1=1400", "score2=1500", "score8=2100", "Miniscore1=800");
		game.Run("click playBtn");
		Assert.Equal("C1 L1:3 L2:2 L3 L4 L5 LMini:2", Page(game));
		// The pages stop at both ends, so left on page 1 and right on page 6 change nothing.
		game.Run("click pageLeftBtn");
		Assert.Equal("C1 L1:3 L2:2 L3 L4 L5 LMini:2", Page(game));
		game.Run("click pageRightBtn");
		Assert.Equal("C2 L6 L7 Lock Lock Lock Lock", Page(game));
		game.Run("click pageRightBtn", "click pageRightBtn", "click pageRightBtn", "click pageRightBtn");
		// The last page has no bonus slot, so Page shows - for it.
		Assert.Equal("C6 Lock Lock Lock Lock Lock -", Page(game));
		game.Run("click pageRightBtn");
		Assert.Equal("C6 Lock Lock Lock Lock Lock -", Page(game));
		var back = game.Run("click homeBtn", "show");
		Assert.Contains("sprite playBtn Play", back);
		Assert.DoesNotContain("sprite selectTitle", back);
	}

	[Fact]
	public void OpenSlotsLoadTheirLevelOrBonusGameAndLockedOnesDoNothing()
	{
		using (var game = Game.Menu("MaxLevel=7"))
		{
			// With MaxLevel=7, slot 3 on page 2 is level 8, which is locked, so the click leaves
			// the scene unchanged.
			game.Run("click playBtn", "click pageRightBtn", "click slot3");
			Assert.Equal("MainUI", Engine.SceneName);
			// Slot 2 on page 2 is level 7. It sets mNowState to 7, shows Load, and reaches
			// playball within 0.02 s.
			game.Run("click slot2");
			Assert.Equal("Load", Engine.SceneName);
			Assert.Equal(7, GlobalData.instance.mNowState);
			game.Run("wait 0.02");
			Assert.Equal("playball", Engine.SceneName);
		}
		using (var game = Game.Menu("Miniscore2=1"))
		{
			// Miniscore2=1 opens the page 2 bonus slot, which sets state 41 and loads MiniGame2.
			game.Run("click playBtn", "click pageRightBtn", "click bonusSlot");
			Assert.Equal(41, GlobalData.instance.mNowState);
			game.Run("wait 0.02");
			Assert.Equal("MiniGame2", Engine.SceneName);
		}
	}

	[Fact]
	public void StarsCountTheThresholdsTheBestScoreReaches()
	{
		using var game = new Game(prefs: Game.Prefs("score1=1299", "score2=1500", "score5=2500", "score6=899", "score30=5000", "Miniscore1=999", "Miniscore5=1000"));
		game.Run("wait 0.02");
		var data = GlobalData.instance;
		// Levels 1, 2, 3, 5, 6 and 30 with best scores 1299, 1500, none, 2500, 899 and 5000 get 1,
		// 2, 0, 3, 1 and 3 stars.
		Assert.Equal(new[] { 1, 2, 0, 3, 1, 3 }, new[] { 1, 2, 3, 5, 6, 30 }.Select(l => data.mDatas[l - 1].mMaxStar));
		// Bonus scores of 999 and 1000 give 2 and 3 stars and open their slots. Bonus games with
		// no score stay at 0 stars and closed.
		Assert.Equal(new[] { 2, 0, 0, 0, 3 }, data.mMiniDatas.Select(d => d.mMaxStar));
		Assert.Equal(new[] { true, false, false, false, true }, data.mMiniDatas.Select(d => d.mOpen));
	}

	[Theory]
	[InlineData(1024, 768, "ipad", -53)]
	[InlineData(960, 640, "iphone4", -84)]
	[InlineData(1136, 640, "iphone5", -147)]
	[InlineData(1280, 800, "androidPad", -113)]
	[InlineData(1024, 600, "android", -130)]
	public void TheScreenRatioPicksTheVersionAndPlacesTheHomeButton(int width, int height, string version, float homeX)
	{
		using var game = new Game(width, height);
		// After the 5 s splash the menu has placed its home button for the chosen version.
		game.Run("wait 5.1");
		Assert.Equal(version, GlobalData.version);
		Assert.Equal(homeX, Engine.Objects.Single(g => g.name == "homeBtn").transform.localPosition.x);
	}
}
