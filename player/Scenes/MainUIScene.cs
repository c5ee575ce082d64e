using UnityEngine;

public static partial class Scenes
{
	private static void BuildMainUI()
	{
	}
}
