/*
 * Clicking opens the level select screen through the main menu manager.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayDown : MonoBehaviour {

	public void  OnClick()
	{
		MainUIManager.instance.enterSelectUI();
	}

}
