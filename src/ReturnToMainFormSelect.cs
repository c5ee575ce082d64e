/*
 * Clicking leaves the level select screen for the main menu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ReturnToMainFormSelect : MonoBehaviour {

	public void OnClick()
	{
		MainUIManager.instance.returnMainUIFromSelect();
	}
}
