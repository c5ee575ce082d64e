/*
 * Opens the main menu's help screen when this object is clicked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HelperDown : MonoBehaviour {

	public void OnClick(){
		MainUIManager.instance.ShowHelper();
	}
}
