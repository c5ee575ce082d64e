/*
 * Reads an optional --screen WxH (960 by 640 otherwise), starts a Player on the console and feeds
 * it standard input one line at a time until input ends or a command returns false; any other
 * argument prints usage and exits with 2.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game: `dotnet run --project player [--screen WxH]`, then one command a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int width = 960, height = 640;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--screen" && i + 1 < args.Length && TryScreen(args[++i], out width, out height))
				continue;
			Console.Error.WriteLine("usage: dotnet run --project player [--screen WxH]");
			return 2;
		}
		var player = new Player(Console.Out);
		player.Start(width, height);
		string line;
		while ((line = Console.ReadLine()) != null && player.Command(line))
		{
		}
		return 0;
	}

	static bool TryScreen(string text, out int width, out int height)
	{
		width = height = 0;
		var parts = text.Split('x');
		return parts.Length == 2 && int.TryParse(parts[0], out width) && int.TryParse(parts[1], out height) && width > 0 && height > 0;
	}
}
