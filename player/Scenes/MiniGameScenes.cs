using UnityEngine;

public static partial class Scenes
{
	private static void BuildMiniGame(int level)
	{
	}
}
