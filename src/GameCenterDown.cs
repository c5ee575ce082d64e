/*
 * Opens the native leaderboard on click, with no platform or login check.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameCenterDown : MonoBehaviour {

	public void OnClick(){
        CloackNative.instance.showLeaderboard();
    }
}
