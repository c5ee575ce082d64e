/*
 * When the shared Facebook flag is on, a click builds a sentence with the current score and level
 * number and hands it to the native share call.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FackBookBtnDown : MonoBehaviour {

	public void  OnClick()
	{
        if (Once.instance.mIsFaceBook)
        {
            string str = "  I am playing Bouncer's Journey. I got " + UIManager.instance.currentScores.ToString() + " at level " + GameStateControl.instance.m_level.ToString() + " of this game.";
			CloackNative.instance.shareFacebook(str);
        }
	}
}
