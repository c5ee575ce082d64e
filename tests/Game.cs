using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the player as a user would, with a PlayerPrefs file of its own, and reads what it prints.
/// </summary>
public sealed class Game : IDisposable
{
	private readonly StringWriter mOut = new StringWriter();
	private readonly Player mPlayer;
	public readonly string PrefsPath;

	public Game(int width = 960, int height = 640, string prefs = null, int seed = 1)
	{
		PrefsPath = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		PlayerPrefs.path = PrefsPath;
		UnityEngine.Random.source = new System.Random(seed);
		mPlayer = new Player(mOut);
		mPlayer.Start(width, height);
	}

	/// <summary>
	/// Runs the commands, one a line, and returns what they printed.
	/// </summary>
	public string Run(params string[] commands)
	{
		int from = mOut.GetStringBuilder().Length;
		foreach (var command in commands)
			mPlayer.Command(command);
		return mOut.ToString().Substring(from);
	}

	public string Show() => Run("show");

	/// <summary>
	/// A PlayerPrefs file holding these "key=value" lines.
	/// </summary>
	public static string Prefs(params string[] lines)
	{
		var path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllLines(path, lines);
		return path;
	}

	/// <summary>
	/// A game past the splash, on the menu, with these saved values.
	/// </summary>
	public static Game Menu(params string[] prefs) => Menu(960, 640, prefs);

	public static Game Menu(int width, int height, params string[] prefs)
	{
		var game = new Game(width, height, Prefs(prefs));
		game.Run("wait 5.1");
		return game;
	}

	/// <summary>
	/// From the menu into a level through level select, as a user picks it, with the level's help
	/// closed when it opens by itself.
	/// </summary>
	public static Game Level(int level, params string[] prefs) => Level(960, 640, level, prefs);

	public static Game Level(int width, int height, int level, params string[] prefs)
	{
		var game = Menu(width, height, prefs.Append("MaxLevel=" + level).ToArray());
		game.Run("click playBtn");
		for (int page = 1; page < (level - 1) / 5 + 1; page++)
			game.Run("click pageRightBtn");
		game.Run("click slot" + ((level - 1) % 5 + 1), "wait 0.5");
		if (level == 1)
			game.Run("click HelpCloseBtn");
		return game;
	}

	/// <summary>
	/// Presses the stick, waits for the ball to come into the launcher, drags by (dx, dy) pixels
	/// and lets go, then lets the ball fly.
	/// </summary>
	public string Shoot(float dx, float dy)
	{
		float x = Screen.width * Scenes.StickX, y = Screen.height * Scenes.StickY;
		return Run(FormattableString.Invariant($"press {x} {y}"), "wait 0.7",
			FormattableString.Invariant($"move {x + dx} {y + dy}"), "wait 0.1", "release", "wait 0.5");
	}

	/// <summary>
	/// A shot along one of the drags the targets are laid on.
	/// </summary>
	public string Shoot(int drag) => Shoot(Scenes.Drags[drag].x, Scenes.Drags[drag].y);

	/// <summary>
	/// The sprite name `show` prints for an object, or null when it does not show.
	/// </summary>
	public string Sprite(string name) => Line(Show(), "sprite " + name + " ");

	public string Number(string name) => Line(Show(), "number " + name + " ");

	public static string Line(string text, string prefix) =>
		text.Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith(prefix))?.Substring(prefix.Length);

	public string Output => mOut.ToString();

	public void Dispose()
	{
		Assert.Equal(0, Engine.Errors);
	}
}
