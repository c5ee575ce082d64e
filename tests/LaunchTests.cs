/*
 * Checks the launch sequence: the splash picture shows on the Load scene at one second, and the
 * MainUI scene takes over between 4.9 and 5.1 seconds.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstStartShowsTheSplashForFiveSecondsThenLoadsTheMenu()
	{
		using var game = new Game();
		game.Run("wait 1");
		Assert.Equal("Load", Engine.SceneName);
		Assert.Equal("PellaRa", game.Sprite("pellaRaPic"));
		Assert.Null(game.Sprite("normalPic"));
		game.Run("wait 3.9");
		Assert.Equal("Load", Engine.SceneName);
		game.Run("wait 0.2");
		Assert.Equal("MainUI", Engine.SceneName);
	}
}
