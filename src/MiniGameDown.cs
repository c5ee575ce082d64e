/*
 * Clicking returns to the mini game through the shared game state controller.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MiniGameDown : MonoBehaviour {

	public void OnClick(){
		GameStateControl.instance.returnMiniGame();
	}
}
