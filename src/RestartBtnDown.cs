/*
 * Restarts the round on click via the mini-game or main UI manager, chosen by flag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RestartBtnDown : MonoBehaviour {
	public bool mIsMiniGame;

	public void OnClick(){
		if(mIsMiniGame){
			MiniGameUIManager.instance.reStartGame();
		}else{
			UIManager.instance.reStartGame();
		}
	}
}
