/*
 * Drives whole levels through the Game harness, using clicks, presses and waits, and checks how
 * play moves between screens. The screens covered are pause, help, next level, the ending movie,
 * the launcher turn, the hammer obstacle and the level-up panel. Each test reads scene names,
 * sprite names, numbers and the text that Run returns, and it reaches into live singletons such as
 * GameStateControl.instance for state the screen does not show. The screen-shape tests check that
 * each resolution picks a version and button layout that the bonus game scene keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFlowTests
{
	[Fact]
	public void PauseStopsTimeAndTheStickAndItsPanelContinuesRestartsOrGoesToTheMenu()
	{
		using var game = Game.Level(2);
		var gun = GameStateControl.instance.m_Sling;
		// While paused, the press-and-drag on the next line must not fire, so all five balls are
		// still there afterwards.
		var paused = game.Run("click PauseBtn", "show");
		Assert.Contains("timescale 0", paused);
		Assert.Contains("sprite ContinueBtn", paused);
		game.Run("press 144 128", "wait 1", "release");
		Assert.Equal(5, gun.getLeftBalls());
		Assert.Contains("timescale 1", game.Run("click ContinueBtn", "show"));
		game.Shoot(0);
		Assert.Equal("300", game.Number("Score"));
		// Restart needs its 0.6 s wait before the score has returned from 300 to 0 and the gun
		// again holds five balls.
		game.Run("click PauseBtn", "click PauseRestartBtn", "wait 0.6");
		Assert.Equal("0", game.Number("Score"));
		Assert.Equal(5, gun.getLeftBalls());
		game.Run("click PauseBtn", "click PauseMenuBtn");
		// The menu button first goes through the Load scene, and only after 0.1 s does the menu
		// appear, already on the level select page with chapter title C1.
		Assert.Equal("Load", Engine.SceneName);
		game.Run("wait 0.1");
		Assert.Equal("C1", game.Sprite("selectTitle"));
	}

	[Fact]
	public void HelpStopsTimeOpensByItselfOnLevelOneAndNotWhilePausedAndChangesPageFromLevelEleven()
	{
		using (var first = Game.Menu())
		{
			// On level one, help opens by itself within 0.5 s of the slot click and freezes time.
			var shown = first.Run("click playBtn", "click slot1", "wait 0.5", "show");
			Assert.Contains("sprite Help Main", shown);
			Assert.Contains("timescale 0", shown);
			Assert.Contains("timescale 1", first.Run("click HelpCloseBtn", "show"));
			Assert.Contains("timescale 0", first.Run("click HelpBtn", "show"));
		}
		using var game = Game.Level(11);
		// On level 11 the turn help page is already up and has paused the game, so this click must
		// not open the ordinary help.
		game.Run("click HelpBtn");
		Assert.Null(game.Sprite("Help"));
		game.Run("click TurnHelpCloseBtn", "click HelpBtn");
		Assert.Equal("HelpRight2", UIManager.instance.mHelpShow.GetComponent<UISprite>().material.name);
	}

	[Fact]
	public void NextLevelRaisesTheWallAndBringsTheNextOneDownWithAllItsBalls()
	{
		using var game = Game.Level(1);
		game.Shoot(0);
		// The level-one hit needs about 6 s before the next-level button can be clicked, and after
		// 0.1 s the old wall is rising rather than removed.
		game.Run("wait 6", "click NextLevelBtn", "wait 0.1");
		Assert.True(GameObject.Find("tWall1(Clone)").transform.position.y > 0);
		// After 0.7 s in total the old wall is gone and wall 2 sits at height 0, with score, level
		// and ball count reset for level 2.
		game.Run("wait 0.6");
		Assert.Null(GameObject.Find("tWall1(Clone)"));
		Assert.Equal(0, GameObject.Find("tWall2(Clone)").transform.position.y);
		Assert.Equal("2", game.Number("Level"));
		Assert.Equal("0", game.Number("Score"));
		Assert.Equal(5, GameStateControl.instance.m_Sling.getLeftBalls());
	}

	[Fact]
	public void AfterTheLastLevelTheEndingPlaysItsThreeFramesAndGoesBackToTheMenu()
	{
		using var game = Game.Level(30);
		// Level 30 is cleared with five shots at drags 0 to 4, so the next-level click runs the
		// ending instead of loading level 31.
		for (int drag = 0; drag < 5; drag++)
			game.Shoot(drag);
		game.Run("wait 16", "click NextLevelBtn");
		var movie = UIManager.instance.mScroll.mMovieMater;
		Assert.Equal("movie06", movie.mainTexture.name);
		// Each frame holds for a little over 3 s: 06, then 07 after 3.1 s, then 08 after 6.2 s,
		// and the menu follows by 9.4 s.
		game.Run("wait 3.1");
		Assert.Equal("movie07", movie.mainTexture.name);
		game.Run("wait 3.1");
		Assert.Equal("movie08", movie.mainTexture.name);
		game.Run("wait 3.2");
		Assert.Equal("MainUI", Engine.SceneName);
		Assert.Equal("C1", game.Sprite("selectTitle"));
	}

	[Fact]
	public void FromLevelElevenTheTurnButtonSwapsTheLauncherAtRestAndARestartTurnsItBack()
	{
		using var game = Game.Level(11);
		var state = GameStateControl.instance;
		var frame = state.mGunFrame.transform;
		Assert.Equal("TurnHelp", game.Sprite("TurnHelpPage"));
		// The turn help page pauses the game through GameVO's flag rather than through time scale,
		// since closing it still reports time scale 1.
		Assert.Equal(1, GameVO.instance.IsPause);
		Assert.Contains("timescale 1", game.Run("click TurnHelpCloseBtn", "show"));
		game.Run("wait 0.5");
		Assert.Equal(0, state.m_leftwall.transform.position.y);
		game.Run("click ChangeBtn");
		// Each click flips the gun frame between yaw 323 and 40 and changes the bounce wall
		// effects' current ids.
		Assert.Equal(323, frame.eulerAngles.y, 2);
		Assert.Equal(2, state.mBounceWalleffects[0].mNowID);
		game.Run("click ChangeBtn");
		Assert.Equal(40, frame.eulerAngles.y, 2);
		Assert.Equal(1, state.mBounceWalleffects[1].mNowID);
		// The first click turns to 323 and restart turns back to 40. The click right after restart
		// is ignored, so 40 holds until the level has rested for 1 s.
		game.Run("click ChangeBtn", "click PauseBtn", "click PauseRestartBtn", "click ChangeBtn");
		Assert.Equal(40, frame.eulerAngles.y, 2);
		game.Run("wait 1", "click ChangeBtn");
		Assert.Equal(323, frame.eulerAngles.y, 2);
	}

	[Fact]
	public void OnLevelsElevenToFifteenTheHammerStandsInFrontOfTheWallAndStopsBalls()
	{
		// Level 10 is checked as the boundary below which no hammer is spawned.
		using (var before = Game.Level(10))
			Assert.Null(GameObject.Find("Hammer(Clone)"));
		using var game = Game.Level(11);
		game.Run("click TurnHelpCloseBtn");
		Assert.Equal(new Vector3(33, 40, -8), GameObject.Find("Hammer(Clone)").transform.position);
		var mark = GameObject.Find("tWall11(Clone)").transform.Find("Face").GetComponent<TragetWallEffect>().Mark;
		// The -27 shot is stopped by the hammer and leaves the wall's mark off. The -40 shot
		// passes it and lights the mark.
		game.Shoot(0, -27);
		Assert.False(mark.active);
		game.Shoot(0, -40);
		Assert.True(mark.active);
	}

	[Fact]
	public void TheLevelUpPanelSignsInShowsTheLeaderboardAndSharesTheResult()
	{
		using var game = Game.Level(1);
		// A fresh CloackNative replaces the shared instance so that the first Game Center click
		// has to sign in, and only the second click opens the leaderboard.
		CloackNative.instance = new CloackNative();
		game.Shoot(0);
		game.Run("wait 6");
		Assert.Contains("signed in", game.Run("click GameCenterBtn"));
		var result = game.Number("Result");
		Assert.Contains("leaderboard shows " + result, game.Run("click GameCenterBtn"));
		Assert.Contains("I got " + result + " at level 1 of this game.", game.Run("click FaceBookBtn"));
	}

	[Theory]
	[InlineData(1024, 768, "ipad", -371)]
	[InlineData(960, 640, "iphone4", -420)]
	[InlineData(1136, 640, "iphone5", -504)]
	[InlineData(1280, 800, "androidPad", -440)]
	[InlineData(1024, 600, "android", -460)]
	public void EachScreenShapePlacesTheLevelsButtonsForItsVersion(int width, int height, string version, float pauseX)
	{
		// The Miniscore1 preference opens the first bonus slot, so clicking bonusSlot from the
		// menu's first page loads MiniGame1.
		using var game = Game.Level(width, height, 2, "Miniscore1=1");
		Assert.Equal(version, GlobalData.version);
		Assert.Equal(pauseX, GameObject.Find("PauseBtn").transform.localPosition.x);
		game.Run("click PauseBtn", "click PauseMenuBtn", "wait 0.1", "click bonusSlot", "wait 0.1");
		Assert.Equal("MiniGame1", Engine.SceneName);
		Assert.Equal(pauseX, GameObject.Find("PauseBtn").transform.localPosition.x);
	}

	[Fact]
	public void OnTheSmallestScreenTheStickShrinksAndTheGunHalvesItsLimits()
	{
		// At 480 by 320 the stick reach drops to 50, and the sling's m_l limit is checked at -20.
		using var game = Game.Level(480, 320, 2, "Miniscore1=1");
		var stick = GameObject.Find("Stick").GetComponent<MyC1>();
		Assert.Equal(50, stick.m_maxMove);
		Assert.Equal(55, stick.GetComponent<GUITexture>().pixelInset.width);
		Assert.Equal(-20, GameStateControl.instance.m_Sling.m_l);
		// The press at 72 64 is half of the 144 128 used at full size. Dragging fully left still
		// yields yaw 348, the same clamp that LevelTests checks.
		game.Run("press 72 64", "wait 0.7", "move 0 64", "wait 0.1");
		Assert.Equal(348, GameStateControl.instance.m_Sling.transform.localEulerAngles.y, 2);
		game.Run("release", "click PauseBtn", "click PauseMenuBtn", "wait 0.1", "click bonusSlot", "wait 0.1");
		Assert.Equal(50, GameObject.Find("Stick").GetComponent<MiniControl>().m_maxMove);
	}
}
