/*
 * Runs the UI and timer for a timed mini-game round. Awake publishes the single static instance.
 * Start hides every panel and then calls PlayGame, which shows the playing UI and restarts the
 * game. While the round is neither over nor paused, Update counts m_leftTime down, and reaching
 * zero calls gameOver, which shows the failure dialog and turns off control. A won round instead
 * goes through checkEnd, which adds a time bonus and then calls levelUpShow to record the best
 * score and show stars. m_isGameOver makes only the first ending show.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;


[Serializable]
public class MiniGameUIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach it from then on; if several managers exist, the one
    /// whose Awake ran last is kept.
    /// </summary>
    [NonSerialized]
    public static MiniGameUIManager instance;
    public GameObject m_mask;
    public GameObject m_pauseUI;
    public GameObject m_levelUpUI;
    public GameObject m_control;
    public GameObject m_playingUI;
    public GameObject m_failedUI;
    public PauseBtn m_pauseBtn;
    public numberRoot m_ResultShow;
    public numberRoot m_BestShow;
    public StarUIShow m_StarRule;
    public TimeTick m_timeTick;
    public UIDiaglog mUIDiaglog;
    public UISprite m_winIconText;
    private bool m_pause;
    private bool m_isGameOver;
    /// <summary>
    /// Round length in seconds; m_leftTime counts down from it.
    /// </summary>
    public float m_maxTime = 5;
    public float m_leftTime;
    public GameObject mChangeBtn;
    public virtual void Awake()
    {
        MiniGameUIManager.instance = this;
    }
    
    public virtual void Start()
    {
        // Every panel is hidden first, then PlayGame turns the playing UI and control back on;
        // m_pause is set true here only until PlayGame clears it.
        this.m_mask.SetActiveRecursively(false);
        this.m_pauseUI.SetActiveRecursively(false);
        this.m_levelUpUI.SetActiveRecursively(false);
        this.m_control.SetActiveRecursively(false);
        this.m_playingUI.SetActiveRecursively(false);
        this.m_failedUI.SetActiveRecursively(false);
        this.m_leftTime = this.m_maxTime;
        this.m_isGameOver = false;
        this.m_pause = true;
        this.PlayGame();
        this.mChangeBtn.SetActiveRecursively(false);
    }
    
    public virtual void PlayGame()
    {
        this.m_playingUI.SetActiveRecursively(true);
        this.m_control.SetActiveRecursively(true);
        this.m_isGameOver = false;
        this.m_pause = false;
        this.m_leftTime = this.m_maxTime;
        MiniGameControl.instance.reStart();
        this.m_pauseBtn.setPauseFalse();
        this.m_timeTick.reset();
    }
    
    /// <summary>
    /// Unlike PlayGame, this also closes the failure, mask, pause and level-up panels left open by
    /// the previous ending.
    /// </summary>
    public virtual void reStartGame()
    {
        this.m_playingUI.SetActiveRecursively(true);
        this.m_failedUI.SetActiveRecursively(false);
        this.m_mask.SetActiveRecursively(false);
        this.m_pauseUI.SetActiveRecursively(false);
        this.m_levelUpUI.SetActiveRecursively(false);
        this.m_pauseBtn.setPauseFalse();
        this.m_isGameOver = false;
        this.m_pause = false;
        this.m_leftTime = this.m_maxTime;
        MiniGameControl.instance.reStart();
        this.m_pauseBtn.setPauseFalse();
        this.m_timeTick.reset();
        this.mChangeBtn.SetActiveRecursively(false);
    }

    public virtual void Update()
    {
        // The timer stops once the round is over or paused, which also freezes the time bonus.
        if (!this.m_isGameOver && !this.m_pause)
        {
            this.m_leftTime -= Time.deltaTime;
            if (this.m_leftTime <= 0)
            {
                // Clamped to zero so the timer display and bonus never see negative time.
                this.m_leftTime = 0;
                this.gameOver(0, 0, true);
            }
            // Still runs in the frame the round ends, so the display shows zero.
            this.m_timeTick.UpdateTime(this.m_leftTime, this.m_maxTime);
        }
    }

	
    public virtual void gameOver(int _left, int _Max, bool _time)
    {
        this.m_isGameOver = true;
        this.m_timeTick.reset();
        this.m_failedUI.SetActiveRecursively(true);
        this.m_mask.SetActiveRecursively(true);
        // Clearing m_CanControl makes MiniControl ignore input from here on.
        MiniGameControl.instance.m_CanControl = false;
        this.m_playingUI.SetActiveRecursively(false);
        this.mUIDiaglog.show(_left, _Max, _time, 40);
    }
    
    /// <summary>
    /// Stops the countdown without showing the pause panel, so m_leftTime stays fixed while
    /// checkEnd computes the bonus.
    /// </summary>
    public virtual void prepareForEnd()
    {
        this.m_pause = true;
    }

    public virtual void returnMainUI()
    {
        SoundManager.instance.StopBack();
        GlobalData.instance.mNowState = 0;
        Once.instance.mIsReturnFromGame = true;
		
        Application.LoadLevel("Load");
    }
    
    /// <summary>
    /// The bonus is linear in the time left: 2 of 5 seconds left gives 1000 * 0.4 = 400.
    /// </summary>
    private  float countTimeBonus()
    {
        float _rate = this.m_leftTime / this.m_maxTime;
        return 1000f * _rate;
    }

 

    
	
    public virtual IEnumerator checkEnd(int _score, int _level)
    {
        float _value = this.countTimeBonus();
        // Both count-up coroutines run on their own objects, MiniGameControl and TimeTick, rather
        // than on this one.
        MiniGameControl.instance.StartCoroutine_Auto(MiniGameControl.instance.accumulateScores((int)_value, 30f));
        this.m_timeTick.StartCoroutine_Auto(this.m_timeTick.countScores(this.m_leftTime, this.m_maxTime));
        // The wait grows with the bonus at 0.003 seconds per point: a 400 bonus waits 1.2 seconds.
        yield return new WaitForSeconds(_value * 0.003f);
        
        // The bonus is added as a float and the sum is truncated, so 1500 + 400.4 shows as 1900.
        this.levelUpShow((int)(_score + _value), _level);
        // The sprite name uses the index before it advances, so it cycles through "1.png" to
        // "14.png" as mDiagLogIndex wraps from 13 back to 0.
        this.m_winIconText.spriteName = (GlobalData.instance.mDiagLogIndex + 1).ToString() + ".png";
        GlobalData.instance.mDiagLogIndex = GlobalData.instance.mDiagLogIndex + 1;
        if (GlobalData.instance.mDiagLogIndex >= 14)
        {
            GlobalData.instance.mDiagLogIndex = 0;
        }
    }
    
    /// <summary>
    /// Does nothing if the round already ended, so a time-out and a win cannot both show. _level
    /// counts from 1 and indexes mMiniDatas at _level-1.
    /// </summary>
    public virtual void levelUpShow(int _score, int _level)
    {
        if (this.m_isGameOver)
        {
            return;
        }
        this.m_isGameOver = true;
        LevelData _data = GlobalData.instance.mMiniDatas[_level - 1];
        // The best score is updated and saved only when strictly beaten; a tie keeps the old
        // record.
        if (_score > _data.mMaxScore)
        {
            _data.mMaxScore = _score;
            GlobalData.instance.setMiniLevelScore(_level, _score);
        }
        this.m_ResultShow.setNumber(_score);
        this.m_BestShow.setNumber(_data.mMaxScore);
        this.m_levelUpUI.SetActiveRecursively(true);
        this.m_pauseBtn.hide();
        this.m_mask.SetActiveRecursively(true);
        this.m_StarRule.setStarsFromScore(_score, _level);
    }
    
    /// <summary>
    /// Pauses the timer and shows the mask and pause panel.
    /// </summary>
    public virtual void setPauseTrue()
    {
        this.m_pause = true;
        this.m_mask.SetActiveRecursively(true);
        this.m_pauseUI.SetActiveRecursively(true);
        this.mChangeBtn.SetActiveRecursively(false);
    }

	
    /// <summary>
    /// Unpauses the timer, hides the mask and pause panel, and resets the pause button.
    /// </summary>
    public virtual void setPauseFalse()
    {
        this.m_pause = false;
        this.m_mask.SetActiveRecursively(false);
        this.m_pauseUI.SetActiveRecursively(false);
        this.mChangeBtn.SetActiveRecursively(false);
        this.m_pauseBtn.setPauseFalse();
    }

    public virtual void Main()
    {
    }
}
