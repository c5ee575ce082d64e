/*
 * On click, unpauses through the mini-game or main UI manager, chosen by mIsMiniGame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ContuineDown : MonoBehaviour {

	public bool mIsMiniGame;

	public void  OnClick()
	{
		if(mIsMiniGame)
			MiniGameUIManager.instance.setPauseFalse();
		else
			UIManager.instance.setPauseFalse();
	}

}
