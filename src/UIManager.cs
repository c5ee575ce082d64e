/*
 * Runs the in-game screen: the level timer, pause, failure and level-complete panels, and moving
 * between levels. Awake publishes the instance, and Start hides every panel, then either begins
 * level mNowState or resumes after a mini game. Update counts m_leftTime down only while neither
 * m_pause nor m_isGameOver is set, and reaching zero calls gameOver. A finished level goes through
 * checkEnd, which adds a time bonus and then calls levelUpShow; nextLevel or reStartGame then
 * reset the timer, flags and panels.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UIManager : MonoBehaviour
{
	[NonSerialized]
	public static UIManager instance;

	public GameObject m_mask;

	public GameObject m_pauseUI;

	public GameObject m_levelUpUI;

	public GameObject m_control;

	public GameObject m_playingUI;

	public GameObject m_failedUI;

	public GameObject mMiniGameBtn;

	public GameObject mContinueBtn;

	public PauseBtn m_pauseBtn;

	public numberRoot m_ResultShow;

	public numberRoot m_BestShow;

	public StarUIShow m_StarRule;

	public TimeTick m_timeTick;

	public Scroll mScroll;

	public UIDiaglog mUIDiaglog;

	public float m_maxTime = 5;

	public float m_leftTime;

	private bool m_pause;

	private bool m_isGameOver;

	public HelperShow mHelpShow;

	public TurnHelpPageController turnHelpPage;

	public UISprite mL1Diaglog;

	public GameObject mGameCenterObj;

	public GameObject mFaceBookObj;

	public object currentScores;

	public virtual void Awake()
	{
		instance = this;
	}

	public virtual void Start()
	{
		m_mask.SetActiveRecursively(false);
		m_pauseUI.SetActiveRecursively(false);
		m_levelUpUI.SetActiveRecursively(false);
		m_control.SetActiveRecursively(false);
		m_playingUI.SetActiveRecursively(false);
		m_failedUI.SetActiveRecursively(false);
		m_leftTime = m_maxTime;
		m_isGameOver = false;
		m_pause = true;
		mScroll.visible(false);
		// A negative mMiniGameInLevel means there is no mini game to return from.
		if (Once.instance.mMiniGameInLevel < 0)
		{
			PlayGame(GlobalData.instance.mNowState);
		}
		else
		{
			continueGameFromMiniGame(GlobalData.instance.mNowState);
		}
	}

	public virtual void Update()
	{
		if (!m_isGameOver && !m_pause)
		{
			m_leftTime -= Time.deltaTime;
			// Clamps to zero before gameOver, which sets m_isGameOver, so this fires once per
			// attempt.
			if (!(m_leftTime > 0))
			{
				m_leftTime = 0;
				gameOver(0, 0, true, GameStateControl.instance.m_level);
			}
			m_timeTick.UpdateTime(m_leftTime, m_maxTime);
		}
	}

	public virtual void setLoadImage(bool _b)
	{
	}

	public virtual void continueGameFromMiniGame(int _level)
	{
		// Clears the mini-game marker first so that a later Start begins a level normally.
		Once.instance.mMiniGameInLevel = -1;
		GameStateControl.instance.m_level = _level;
		GameStateControl.instance.addLevels();
		m_pause = true;
		GameStateControl.instance.mIsLoad = true;
		GameStateControl.instance.mIsMiniGameBack = true;
		GameStateControl.instance.mIsPlayMovie = true;
		// Scroll pages hold five levels each, so level 10 starts page 3.
		mScroll.StartToShow(_level / 5 + 1);
		mHelpShow.setHelpShow(GameStateControl.instance.m_level);
	}

	public virtual void showTurnHelpPage()
	{
		turnHelpPage.show(true);
	}

	public virtual void setPauseTrue()
	{
		m_pause = true;
		m_mask.SetActiveRecursively(true);
		m_pauseUI.SetActiveRecursively(true);
	}

	public virtual void setPauseFalse()
	{
		m_pause = false;
		m_mask.SetActiveRecursively(false);
		m_pauseUI.SetActiveRecursively(false);
		m_pauseBtn.setPauseFalse();
	}

	public virtual void gameOver(int _left, int _Max, bool _time, int _level)
	{
		m_isGameOver = true;
		m_timeTick.reset();
		m_failedUI.SetActiveRecursively(true);
		m_mask.SetActiveRecursively(true);
		GameStateControl.instance.m_CanControl = false;
		m_playingUI.SetActiveRecursively(false);
		mUIDiaglog.show(_left, _Max, _time, _level);
	}

	public virtual void reStartGame()
	{
		m_playingUI.SetActiveRecursively(true);
		m_failedUI.SetActiveRecursively(false);
		m_mask.SetActiveRecursively(false);
		m_pauseUI.SetActiveRecursively(false);
		m_levelUpUI.SetActiveRecursively(false);
		m_pauseBtn.setPauseFalse();
		GameStateControl.instance.reStart();
		m_timeTick.reset();
		m_isGameOver = false;
		m_pause = false;
		m_leftTime = m_maxTime;
	}

	public virtual void levelUpShow(int _score, int _level)
	{
		// Does nothing once gameOver or an earlier call has ended the attempt; setting
		// m_isGameOver here also stops the timer.
		if (m_isGameOver)
		{
			return;
		}
		currentScores = _score;
		m_isGameOver = true;
		LevelData levelData = GlobalData.instance.mDatas[_level - 1];
		// Saves the score only when it beats the stored best; the next level is opened and all
		// scores are sent either way.
		if (_score > levelData.mMaxScore)
		{
			levelData.mMaxScore = _score;
			GlobalData.instance.setLevelScore(_level, _score);
		}
		GlobalData.instance.setMaxLevel(_level + 1);
		GlobalData.instance.sendAllScore();
		m_ResultShow.setNumber(_score);
		m_BestShow.setNumber(levelData.mMaxScore);
		m_levelUpUI.SetActiveRecursively(true);
		m_pauseBtn.hide();
		m_mask.SetActiveRecursively(true);
		m_StarRule.setStarsFromScore(_score, _level);
		// isMiniGameLevel also opens the mini game for levels 5 to 25, and for those levels the
		// mini-game button replaces Continue.
		if (isMiniGameLevel(_level))
		{
			mMiniGameBtn.SetActiveRecursively(true);
			mContinueBtn.SetActiveRecursively(false);
		}
		else
		{
			mMiniGameBtn.SetActiveRecursively(false);
			mContinueBtn.SetActiveRecursively(true);
		}
		if (!Once.instance.mIsIphone)
		{
			mGameCenterObj.SetActiveRecursively(false);
		}
		if (!Once.instance.mIsFaceBook)
		{
			mFaceBookObj.SetActiveRecursively(false);
		}
	}

	public virtual bool isMiniGameLevel(int _level)
	{
		bool result = false;
		// Only these five levels qualify; for example, level 15 opens mMiniDatas[2].
		if (_level == 5 || _level == 10 || _level == 15 || _level == 20 || _level == 25)
		{
			result = true;
		}
		if (result)
		{
			GlobalData.instance.mMiniDatas[_level / 5 - 1].mOpen = true;
		}
		return result;
	}

	public virtual void PlayGame(int level)
	{
		m_playingUI.SetActiveRecursively(true);
		m_control.SetActiveRecursively(true);
		m_isGameOver = false;
		m_pause = false;
		m_leftTime = m_maxTime;
		GameStateControl.instance.beginLevel(level);
		m_pauseBtn.setPauseFalse();
		m_timeTick.reset();
		// Level 1 shows the help first, and level 11 also shows the turn help page, which freezes
		// time.
		if (level == 1)
		{
			mHelpShow.show();
		}
		mHelpShow.setHelpShow(level);
		if (level == 11)
		{
			showTurnHelpPage();
		}
	}

	public virtual void nextLevel()
	{
		// When addLevels succeeds, all panels are hidden and the scroll's end show plays;
		// otherwise the current level restarts.
		if (GameStateControl.instance.addLevels())
		{
			m_mask.SetActiveRecursively(false);
			m_pauseUI.SetActiveRecursively(false);
			m_levelUpUI.SetActiveRecursively(false);
			m_control.SetActiveRecursively(false);
			m_playingUI.SetActiveRecursively(false);
			m_failedUI.SetActiveRecursively(false);
			mScroll.StartToEndShow();
		}
		else
		{
			reStartGame();
		}
		mHelpShow.setHelpShow(GameStateControl.instance.m_level);
		if (GameStateControl.instance.m_level == 11)
		{
			showTurnHelpPage();
		}
	}

	public virtual void prepareForEnd()
	{
		m_pause = true;
	}

	public virtual System.Collections.IEnumerator checkEnd(int _score, int _level)
	{
		// The bonus is 1000 times the share of time left. For example, 2.5 of 5 seconds gives 500,
		// so the wait before the results is 500 × 0.003 = 1.5 seconds while the two started
		// coroutines run.
		float _value = countTimeBonus();
		GameStateControl.instance.StartCoroutine_Auto(GameStateControl.instance.accumulateScores((int)_value, 30));
		m_timeTick.StartCoroutine_Auto(m_timeTick.countScores(m_leftTime, m_maxTime));
		yield return new WaitForSeconds(_value * 0.003f);
		levelUpShow((int)(_score + _value), _level);
		// Level-complete messages cycle through sprites 1.png to 14.png.
		mL1Diaglog.spriteName = (GlobalData.instance.mDiagLogIndex + 1).ToString() + ".png";
		GlobalData.instance.mDiagLogIndex++;
		if (GlobalData.instance.mDiagLogIndex >= 14)
		{
			GlobalData.instance.mDiagLogIndex = 0;
		}
	}

	private float countTimeBonus()
	{
		float rate = m_leftTime / m_maxTime;
		return 1000 * rate;
	}

	public virtual void returnMainUI()
	{
		SoundManager.instance.StopBack();
		GlobalData.instance.mNowState = 0;
		Once.instance.mIsReturnFromGame = true;
		// Resets the stored state to 0 and flags the return before loading the Load scene.
		Application.LoadLevel("Load");
	}

	public virtual void startToshowLevelUp(int level)
	{
		m_mask.SetActiveRecursively(false);
		m_pauseUI.SetActiveRecursively(false);
		m_levelUpUI.SetActiveRecursively(false);
		m_control.SetActiveRecursively(false);
		m_playingUI.SetActiveRecursively(false);
		m_failedUI.SetActiveRecursively(false);
		mScroll.StartToShow(level);
		// Pauses the timer while the scroll plays; OverShowLevelUp resumes it with the full time.
		m_pause = true;
	}

	public virtual void OverShowLevelUp()
	{
		m_pause = false;
		m_leftTime = m_maxTime;
		mScroll.visible(false);
		m_playingUI.SetActiveRecursively(true);
		m_control.SetActiveRecursively(true);
	}

	public virtual void Main()
	{
	}
}
