/*
 * Forwards a click on this object to the game state singleton's gun change.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ChangeDown : MonoBehaviour {

	public  TurnHelpPageController turnHelpPage;
	// Use this for initialization
	public void Start () {
	
	}

	public void  OnClick()
	{
		GameStateControl.instance.changeGun();
	}
}
