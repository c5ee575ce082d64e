using System;
using UnityEngine;

/// <summary>
/// Kept across scene loads: remembers how the player came back to the menu or into a level,
/// and whether the Game Center and Facebook parts work on this build.
/// </summary>
[Serializable]
public class Once : MonoBehaviour
{
	[NonSerialized]
	public static Once instance;

	/// <summary>
	/// The level a bonus game was entered from; -1 when none.
	/// </summary>
	public int mMiniGameInLevel = -1;

	public bool mIsReturnFromGame;

	public bool mIsIphone;

	public bool mIsFaceBook;

	public virtual void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
