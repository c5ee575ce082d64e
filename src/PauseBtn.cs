/*
 * Pause button: a click freezes time, sets the shared GameVO pause flag, hides itself and the help
 * object, and asks the main or mini-game UI manager to show its pause screen. setPauseFalse
 * reverses all of it, and hide only hides the button, the change button and help.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PauseBtn : MonoBehaviour {

    UISprite m_UISpr;
    public GameObject m_childSprite;
    public GameObject mHelp;

    /// <summary>
    /// 1 while a pause started by this button is active, 0 otherwise.
    /// </summary>
    private int m_isPause;
	
	public bool mIsMiniGame;

    public void Awake() {
        m_UISpr = (UISprite)m_childSprite.GetComponent(typeof(UISprite));
    }
    // Use this for initialization
    public void Start () {
        m_isPause = 0;
        m_UISpr.spriteName = "PauseBtn_Up";
    }

    // Update is called once per frame
    public void Update () {
    
    }

    public void setPauseFalse()
    {
		Time.timeScale = 1;
        GameVO.instance.IsPause = 0;
        m_UISpr.spriteName = "PauseBtn_Up";			
        gameObject.SetActiveRecursively(true);
		if(!mIsMiniGame)
			GameStateControl.instance.showChangeBtn(true);
        mHelp.SetActiveRecursively(true);
		m_isPause = 0;
    }
    public void hide()
    {
        gameObject.SetActiveRecursively(false);
		if(!mIsMiniGame)
			GameStateControl.instance.showChangeBtn(false);
        mHelp.SetActiveRecursively(false);
    }

    public void  OnClick()
    {
        // Returns early while the shared flag is 1, so a second click cannot stack pauses.
        if (GameVO.instance.IsPause == 1)
        {
            return;
        }

        if (m_isPause == 0)
        {
            Time.timeScale = 0;
            m_isPause = 1;
            GameVO.instance.IsPause = 1;
            m_UISpr.spriteName = "PauseBtn_Down";
            gameObject.SetActiveRecursively(false);
			if(!mIsMiniGame)
			{
				GameStateControl.instance.showChangeBtn(false);
            	UIManager.instance.setPauseTrue();
			}else{
				MiniGameUIManager.instance.setPauseTrue();
			}
            mHelp.SetActiveRecursively(false);
        }
    }
}
