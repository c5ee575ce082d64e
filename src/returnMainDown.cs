/*
 * Click handler that returns to the main menu through either the mini-game manager or the in-game
 * manager, chosen by mIsMiniGame.
 */
using System;
using UnityEngine;

[Serializable]
public class returnMainDown : MonoBehaviour
{
	public bool mIsMiniGame;

	public virtual void OnClick()
	{
		if (mIsMiniGame)
		{
			Once.instance.mMiniGameInLevel = -1;
			MiniGameUIManager.instance.returnMainUI();
		}
		else
		{
			UIManager.instance.returnMainUI();
		}
	}

	public virtual void Main()
	{
	}
}
