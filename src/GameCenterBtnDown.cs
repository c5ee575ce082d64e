/*
 * On iPhone, a click opens the leaderboard when signed in; when isLogin returns 0 it starts
 * sign-in instead and returns.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameCenterBtnDown : MonoBehaviour {
	public bool mIsMiniGame;
	public void  OnClick(){
        if (Once.instance.mIsIphone)
        {
            if (CloackNative.instance.isLogin() == 0)
            {
                CloackNative.instance.authenticateLocalUser();
                return;
            }

            CloackNative.instance.showLeaderboard();
        }
	}
}
