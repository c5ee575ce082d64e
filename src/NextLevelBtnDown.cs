/*
 * A click moves on: the main game asks UIManager for its next level, while a mini game returns to
 * the main UI when mMiniGameInLevel is negative, else loads that level through the Load scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class NextLevelBtnDown : MonoBehaviour {

	public bool mIsMiniGame;

    public void  OnClick()
    {
		if(mIsMiniGame){
			if(Once.instance.mMiniGameInLevel < 0 )
				MiniGameUIManager.instance.returnMainUI();
			else{
				SoundManager.instance.StopBack();
				GlobalData.instance.mNowState = Once.instance.mMiniGameInLevel;
				Application.LoadLevel("Load");
			}
		}else
        UIManager.instance.nextLevel();
    }
}
