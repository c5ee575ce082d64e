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
		File.Delete(PrefsPath);
	}
}
