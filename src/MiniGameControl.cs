/*
 * Runs a five-level mini game. reStart builds the balls for the level from m_ballConfig, hands
 * them to mGunSpace and restarts the manager for mNowMiniLevel, and that manager calls back
 * addScore and GameWin. The game ends through _gameOver, which turns each leftover ball into a
 * 100-point bonus. It then asks the UI to check the result or sends a loss to the level's manager.
 * m_isEndShow stops BallEmpty from starting a second end sequence while one runs.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MiniGameControl : MonoBehaviour
{
    [NonSerialized]
    public static MiniGameControl instance;
    public bool m_CanControl;
    public int mNowMiniLevel;
    public UpSocre mUpScore;
    public GunSpace mGunSpace;
    public numberRoot m_Playing_scoreShow;
    public numberRoot mPlayingLevelShow;
    public GameObject bonusTxtPrefab;
    public Camera mainCamera;
    public Transform iFireWork;
    /// <summary>
    /// Size of m_BallList; it must be at least the longest entry in m_ballConfig, which has 10.
    /// </summary>
    private int m_maxBalls;
    private UnityScript.Lang.Array m_ballConfig;
    private GameObject[] m_BallList;
    private bool m_isEndShow;
    private float m_endTime;
    private bool mIsWin;
    private int mScore;
    public CHoopManager mHoopManager;
    public CCageManager mCageManager;
    public CLionManager mLionManager;
    public CReelManager mReelManager;
    public BounceWallEffect mWallEffect;

    public MiniGameControl()
    {
        m_maxBalls = 50;
    }

    public virtual void Awake()
    {
        instance = this;
        m_CanControl = true;
        m_BallList = new GameObject[m_maxBalls];
        m_ballConfig = new UnityScript.Lang.Array();
            // One int array per level, starting at level 1. Each number is a ball type passed to
            // GameFactory.createBall, and the array lengths 5, 9, 8, 6 and 10 are the ball counts.
            m_ballConfig.push(new int[] {
        		1, 
        		1, 
        		1, 
        		1, 
        		1
        	});
            m_ballConfig.push(new int[] {
	    		1, 
	    		1, 
	    		1, 
	    		1, 
	    		1, 
	    		1, 
	    		2, 
	    		2, 
	    		2
	    	});
            m_ballConfig.push(new int[] {
	    		1, 
	    		1, 
	    		1, 
	    		1, 
	    		2, 
	    		2, 
	    		2, 
	    		2
	    	});
            m_ballConfig.push(new int[] {
	    		1, 
	    		1, 
	    		2, 
	    		2, 
	    		2, 
	    		2
	    	});
            m_ballConfig.push(new int[] {
	    		1, 
	    		1, 
	    		2, 
	    		2, 
	    		2, 
	    		2,
	    		2,
	    		2,
	    		2,
	    		2
	    	});
    }

    public virtual void Start()
    {
        reStart();
        mPlayingLevelShow.setNumber(mNowMiniLevel);
        SoundManager.instance.playBack(mNowMiniLevel);
    }

    public virtual void reStart()
    {
        mScore = 0;
        mWallEffect.clearMark();
        m_Playing_scoreShow.setNumber(mScore);
        mGunSpace.reStart();
        // mNowMiniLevel must be 1 to 5. Other values index outside m_ballConfig.
        // UnityScript.Lang.Array stores entries as object, so the value is cast back to int[].
        int[] balls = (int[]) m_ballConfig[mNowMiniLevel - 1];
        int i = 0;
        while (i < m_BallList.Length)
        {
            GameObject tempBall = m_BallList[i];
            // Destroys every ball from the previous run before the list is refilled from index 0.
            if (tempBall != null) Destroy(tempBall);
            i++;
        }
        i = 0;
        while (i < balls.Length)
        {
            int tempType = balls[i];
            GameObject tempGo = GameFactory.instance.createBall(tempType);
            mGunSpace.addBall(tempGo, tempType);
            m_BallList[i] = tempGo;
            i++;
        }
        mGunSpace.resetBallPos();
        mIsWin = false;
        // Levels 3 and 4 both use mLionManager.
        if (mNowMiniLevel == 1) mHoopManager.restart(); else if (mNowMiniLevel == 2) mCageManager.restart(); else if (mNowMiniLevel == 3) mLionManager.restart(); else if (mNowMiniLevel == 4) mLionManager.restart(); else if (mNowMiniLevel == 5) mReelManager.restart();
        m_CanControl = true;
        m_endTime = 0;
    }

    public virtual IEnumerator BallEmpty()
    {
        yield return new WaitForSeconds(1);
        // If an end sequence has already begun, for example from GameWin during the wait, running
        // out of balls does nothing.
        if (m_isEndShow) yield break;
        else
        {
            m_CanControl = false;
            m_isEndShow = true;
            m_endTime = 0;
            mIsWin = false;
            StartCoroutine(_gameOver());
        }
    }

    public virtual void GameWin()
    {
        mIsWin = true;
        m_CanControl = false;
        m_isEndShow = true;
        StartCoroutine(_gameOver());
        MiniGameUIManager.instance.prepareForEnd();
    }

    public virtual void addScore(Transform _pos, int _score)
    {
        mUpScore.showScore(_pos, _score, 2f, false);
        StartCoroutine(accumulateScores(_score, 2f));
    }

    public virtual void GameOver()
    {
        if (mNowMiniLevel == 1) 
			mHoopManager.gameOver(); 
		else if (mNowMiniLevel == 2) 
			mCageManager.gameOver();
		else if (mNowMiniLevel == 3) 
			mLionManager.gameOver(); 
		else if (mNowMiniLevel == 4) 
			mLionManager.gameOver(); 
		else if (mNowMiniLevel == 5) 
			mReelManager.gameOver();
    }

    private IEnumerator _gameOver()
    {
        if (!m_isEndShow) yield break;
        yield return new WaitForSeconds(1);
		for (int k = 0; k < mGunSpace.getLeftBalls (); k++) 
		{
			// Takes balls from the end of the level's list: with 9 balls and 2 left, k = 0 and k =
			// 1 pick indices 8 and 7.
			var temp = m_BallList [(m_ballConfig[mNowMiniLevel - 1] as int[]).Length - 1 - k] as GameObject;
			_createBonusTxt (temp.transform);
			
			Instantiate (iFireWork, temp.transform.position, Quaternion.identity);
			temp.SetActiveRecursively (false);
			
			StartCoroutine (accumulateScores (100, 2f));
			// One second passes between bonus balls, and each adds 100 points through
			// accumulateScores.
			yield return new WaitForSeconds (1);
		}

		// Cleared before the result is handled, so a later BallEmpty can start a new end sequence.
		m_isEndShow = false;
		if (mIsWin)
			MiniGameUIManager.instance.StartCoroutine (MiniGameUIManager.instance.checkEnd (mScore, mNowMiniLevel));
		else
			GameOver ();
		mIsWin = false;
    }

    public virtual IEnumerator accumulateScores(int _scores, float lastTime)
    {
        int temp = 0;
        while (true)
        {
            // Counts up in shrinking steps, with lastTime acting as a per-frame divisor, not
            // seconds. For 200 and 2, the shown value goes 101, 151, 176, 189, 195, 198, 200 over
            // seven frames. The +1 guarantees progress, so the loop ends.
            temp = (int)(temp + ((_scores - temp) / lastTime + 1));
            m_Playing_scoreShow.setNumber(mScore + temp);
            if (temp >= _scores)
            {
                // mScore changes only when the count finishes, so overlapping calls each display
                // mScore plus their own partial total.
                mScore += _scores;
                break;
            }
            yield return null;
        }
    }

    private void _createBonusTxt(Transform ball)
    {
        GameObject tempGo = (GameObject) Instantiate(bonusTxtPrefab);
        // Components are fetched by name string, so the prefab must carry UpSocre and Board.
        UpSocre upScore = (UpSocre) tempGo.GetComponent("UpSocre");
        Board board = (Board) tempGo.GetComponent("Board");
        board.cameraToLookAt = mainCamera;
        upScore.showScore(ball, 100, 0.5f, true);
    }

    public virtual void Main()
    {
    }
}
