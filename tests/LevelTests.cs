/*
 * Plays single levels to check aiming, scoring, winning, failing and the limits of the stick and
 * the gun. A press loads a ball into the sling, a drag turns the gun, and a release fires it. The
 * outcome is read from the score, the result and best numbers, the dialog sprites, the native
 * output and the saved prefs. The win test writes prefs and then starts a new Game on the same
 * file, which checks that progress survives a restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Returns the n-th ball, counting from 1 in Engine.Objects order, among the objects whose
	/// names start with NBall.
	/// </summary>
	private static GameObject Ball(int n) => Engine.Objects.Where(g => g.name.StartsWith("NBall")).ElementAt(n - 1);

	[Fact]
	public void APressLoadsABallADragAimsItAndAHitScoresWithAPopupAndAMark()
	{
		using var game = Game.Level(2);
		Assert.Equal("2", game.Number("Level"));
		Assert.Equal("0", game.Number("Score"));
		Assert.Equal(0, GameObject.Find("tWall2(Clone)").transform.position.y);
		var gun = GameStateControl.instance.m_Sling;
		// After 0.3 s the ball is still moving in, and by 0.7 s it rests at the sling's start
		// point.
		game.Run("press 144 128", "wait 0.3");
		Assert.NotEqual(gun.m_ballStartPos.transform.position, Ball(1).transform.position);
		// A 30 pixel drag to the left, from 144 to 114, turns the gun to yaw 351.
		game.Run("wait 0.4", "move 114 128", "wait 0.1");
		Assert.Equal(gun.m_ballStartPos.transform.position, Ball(1).transform.position);
		Assert.Equal(351, gun.transform.localEulerAngles.y, 2);
		game.Run("release", "wait 0.4");
		Assert.Equal("600", game.Number("Score"));
		Assert.True(GameStateControl.instance.mUpScore.gameObject.active);
		Assert.Equal("Score600", GameStateControl.instance.mUpScore.mChild.renderer.material.name);
		Assert.NotNull(GameObject.Find("bounceWall").transform.Find("AimMark(Clone)"));
		game.Run("wait 46");
		var gauge = UIManager.instance.m_timeTick.mgUp.transform.localScale.y;
		// The time gauge's height is the remaining time as a percentage of 60 seconds, so 30 s
		// left gives 50.
		Assert.Equal(100 * UIManager.instance.m_leftTime / 60, gauge, 1);
		Assert.Equal("TKDown_Nor", game.Sprite("TimeTop"));
		// Three seconds later the timer top turns from the normal sprite to the red one.
		game.Run("wait 3");
		Assert.Equal("TKDown_Red", game.Sprite("TimeTop"));
		Assert.Equal("a9", game.Sprite("TimeDigit"));
	}

	[Fact]
	public void TheLastHitWinsWithBallAndTimeBonusesSavesTheBestAndReportsTheSum()
	{
		string prefs;
		using (var game = Game.Level(1, "score3=1000"))
		{
			prefs = game.PrefsPath;
			// Level one's balls are used from the last one, so after one hit ball 3 is hidden with
			// a firework at its place and ball 2 is still shown.
			game.Shoot(0);
			Assert.Null(game.Sprite("NextLevelBtn"));
			game.Run("wait 1.1");
			Assert.False(Ball(3).active);
			Assert.True(Ball(2).active);
			Assert.Contains(Engine.Objects, g => g.name == "FireWork(Clone)" && g.transform.position.Equals(Ball(3).transform.position));
			game.Run("wait 5");
			// The time bonus is 1000 × leftTime / 60, truncated to an int, so 30 s left gives 500.
			int time = (int)(1000 * UIManager.instance.m_leftTime / 60);
			var shown = game.Show();
			Assert.Equal((300 + 200 + time).ToString(), Game.Line(shown, "number Result "));
			Assert.Equal((300 + 200 + time).ToString(), Game.Line(shown, "number Best "));
			Assert.Contains("sprite RightStar Star", shown);
			Assert.Contains("sprite NextLevelBtn NextBtn", shown);
			// The reported total is the 1000 saved for level 3 plus this level's 300 + 200 + time.
			Assert.Contains("CloackNative: reported score " + (1500 + time), game.Output);
		}
		// A new Game on the same prefs file must show level 2 unlocked, level 3 still locked and
		// three stars on level 1.
		using (var again = new Game(prefs: prefs))
		{
			again.Run("wait 5.1", "click playBtn");
			Assert.Equal("L2", again.Sprite("slot2"));
			Assert.Equal("Lock", again.Sprite("slot3"));
			Assert.Equal("Star", again.Sprite("slot1Star3"));
		}
	}

	[Fact]
	public void MissingWithTheLastBallOrRunningOutOfTimeFailsAndRestartBuildsTheLevelAgain()
	{
		using var game = Game.Level(1);
		game.Shoot(1);
		game.Shoot(1);
		game.Shoot(1);
		game.Run("wait 1.6");
		// The failure text takes the log index minus one, and when the index is 0 it wraps to
		// 25.png.
		Assert.Equal(GlobalData.instance.mFailedLogIndex == 0 ? "25.png" : (GlobalData.instance.mFailedLogIndex - 1) + ".png", game.Sprite("DialogText"));
		// Level 1 uses dialog atlas L2, while level 30, checked at the end, uses L6.
		Assert.Same(Resources.Load("Diaglogs/L2"), UIManager.instance.mUIDiaglog.mDiaglog.atlas.gameObject);
		Assert.Contains("sprite FailedRestartBtn", game.Show());
		game.Run("click FailedRestartBtn", "wait 0.5");
		Assert.Equal("0", game.Number("Score"));
		// Restart rebuilds level one with its three balls, a score of 0 and no dialog.
		Assert.Equal(3, GameStateControl.instance.m_Sling.getLeftBalls());
		Assert.Null(game.Sprite("DialogText"));
		game.Run("wait 60");
		Assert.StartsWith("timeOut", game.Sprite("DialogText"));
		using var last = Game.Level(30);
		last.Run("wait 61");
		Assert.Same(Resources.Load("Diaglogs/L6"), UIManager.instance.mUIDiaglog.mDiaglog.atlas.gameObject);
	}

	[Theory]
	[InlineData(11, 0, "900")]
	[InlineData(24, 2, "200")]
	public void AHitScoresByThePointsTypeWithABonusPerTypeTheBallIsBelowIt(int level, int drag, string score)
	{
		using var game = Game.Level(level);
		// Closing the turn help before the shot matters on level 11, where that page starts open
		// and paused.
		game.Run("click TurnHelpCloseBtn");
		game.Shoot(drag);
		Assert.Equal(score, game.Number("Score"));
	}

	[Fact]
	public void TheStickAndTheGunKeepTheirReach()
	{
		using var game = Game.Level(2);
		var gun = GameStateControl.instance.m_Sling.transform;
		// Dragging past the left edge clamps the gun at yaw 348 and keeps the stick at 44/960 of
		// the screen width.
		game.Run("press 144 128", "wait 0.7", "move -6 128", "wait 0.1");
		Assert.Equal(348, gun.localEulerAngles.y, 2);
		Assert.Equal(44f / 960, GameObject.Find("Stick").transform.position.x, 4);
		// A 150 pixel drag down clamps the pitch at 24.
		game.Run("move 144 278", "wait 0.1");
		Assert.Equal(24, gun.localEulerAngles.x, 2);
		// The score display keeps only the last six digits, so 1234567 shows as 234567.
		GameStateControl.instance.m_Playing_scoreShow.setNumber(1234567);
		Assert.Equal("234567", game.Number("Score"));
	}
}
