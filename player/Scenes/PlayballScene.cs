using UnityEngine;

public static partial class Scenes
{
	private static void BuildPlayball()
	{
	}

	private static void RegisterResources()
	{
	}
}
