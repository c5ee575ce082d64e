/*
 * Runs each level of the wall-shooting game. It builds the target wall, scene, trap and balls for
 * the level, slides the walls up and down between levels, scores hits and ends the round.
 * `reStart` raises the walls (`m_wallMoveState` 2). `Update` then either starts a level-up
 * transition or swaps in the new wall and lowers it (state 1), and control is given back once the
 * wall lands. `HitTheBox` and `BallEmpty` both lead into `_gameOver`, guarded by `m_isEndShow` so
 * only one ending runs. `mIsLoad`, `mIsPlayMovie` and `mIsMiniGameBack` hold `Update` paused while
 * the level-up screen or a mini-game is shown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameStateControl : MonoBehaviour
{
	[NonSerialized]
	public static GameStateControl instance;

	public numberRoot m_Playing_scoreShow;

	public numberRoot mPlayingLevelShow;

	public GunSpace m_Sling;

	public UpSocre mUpScore;

	public GameObject mGunFrame;

	public bool mGunDirection;

	public int m_gameState;

	/// <summary>
	/// Hit points still unhit on the current wall; the level is won when this reaches zero in
	/// `HitTheBox`.
	/// </summary>
	private int m_leftHits;

	private int m_totalScore;

	public bool m_CanControl;

	public int m_level;

	public int m_maxLevels;

	public GameObject bonusTxtPrefab;

	public Camera mainCamera;

	public Transform iFireWork;

	public BounceWallEffect[] mBounceWalleffects;

	private bool m_isEndShow;

	private float m_endTime;

	private HitBox m_hitbox;

	private Vector3 m_StrikeUpPos;

	private Vector3 m_StrikeWallPos;

	private GameObject m_StrikeWall;

	/// <summary>
	/// Level number of the wall now built, or -1 when none is; `reStart` compares it with `m_level`
	/// to decide whether a wall must be created first.
	/// </summary>
	private int m_nowWall;

	/// <summary>
	/// 0 means the walls are at rest, 1 means they are being lowered into play, and 2 means they
	/// are being raised out of view.
	/// </summary>
	private int m_wallMoveState;

	private int m_maxBalls;

	/// <summary>
	/// Holds the balls spawned by `reStart`; sized by `m_maxBalls` (50), which exceeds the longest
	/// config (16 entries).
	/// </summary>
	private GameObject[] m_BallList;

	public GameObject m_BWall;

	public GameObject m_netwall;

	public GameObject m_leftwall;

	private int mLeftWallBeginLev;

	private bool mIsLeftShow;

	public GameObject mChangeBtn;

	private int m_nowMaterial;

	/// <summary>
	/// One `int[]` per level, indexed by `m_level - 1`, listing the type of each ball handed to the
	/// sling in order.
	/// </summary>
	private UnityScript.Lang.Array m_ballConfig;

	private bool mIsWin;

	public bool mIsLoad;

	private GameObject mScene;

	private int mSceneIndex;

	private GameObject mTrap;

	public bool mIsMiniGameBack;

	private int mMaxHole;

	/// <summary>
	/// Wall travel speed in units per second, used by both the lowering and raising phases of
	/// `Update`.
	/// </summary>
	private float m_speed;

	public bool mIsPlayMovie;

	public GameStateControl()
	{
		m_level = 1;
		m_maxLevels = 30;
		m_maxBalls = 50;
		mLeftWallBeginLev = 3;
		m_speed = 400f;
	}

	public virtual void Awake()
	{
		instance = this;
		m_CanControl = true;
		// Resting height 0 is where lowered walls stop, and height 80 is where raised walls stop
		// and new walls are spawned.
		m_StrikeWallPos = new Vector3(33f, 0f, -15f);
		m_StrikeUpPos = new Vector3(33f, 80f, -15f);
		m_nowWall = -1;
		m_wallMoveState = 0;
		m_BallList = new GameObject[m_maxBalls];
		m_ballConfig = new UnityScript.Lang.Array();
		// Thirty entries are pushed, one per level up to `m_maxLevels`.
		m_ballConfig.push(new int[3] { 1, 1, 1 });
		m_ballConfig.push(new int[5] { 1, 1, 1, 1, 1 });
		m_ballConfig.push(new int[6] { 1, 1, 1, 1, 2, 2 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 1, 1, 1, 2, 2 });
		m_ballConfig.push(new int[10] { 1, 1, 2, 2, 1, 1, 2, 2, 1, 1 });
		m_ballConfig.push(new int[6] { 1, 1, 1, 1, 2, 2 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 1, 1, 1, 2, 2 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 1, 2, 1, 2, 1 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 1, 1, 1, 2, 2 });
		m_ballConfig.push(new int[10] { 1, 1, 1, 1, 1, 1, 2, 1, 2, 1 });
		m_ballConfig.push(new int[10] { 1, 1, 2, 2, 2, 2, 2, 2, 2, 2 });
		m_ballConfig.push(new int[10] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2 });
		m_ballConfig.push(new int[6] { 1, 1, 2, 2, 2, 2 });
		m_ballConfig.push(new int[10] { 1, 1, 2, 2, 2, 2, 3, 3, 3, 3 });
		m_ballConfig.push(new int[8] { 2, 2, 2, 2, 3, 3, 3, 3 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 2, 2, 2, 2, 2 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 1, 2, 2, 2, 2 });
		m_ballConfig.push(new int[12] { 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3 });
		m_ballConfig.push(new int[10] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2 });
		m_ballConfig.push(new int[8] { 1, 1, 1, 1, 2, 2, 2, 2 });
		m_ballConfig.push(new int[11] { 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3 });
		m_ballConfig.push(new int[9] { 2, 2, 2, 2, 2, 3, 3, 3, 3 });
		m_ballConfig.push(new int[11] { 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 3 });
		m_ballConfig.push(new int[11] { 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 });
		m_ballConfig.push(new int[9] { 2, 2, 2, 2, 3, 3, 3, 3, 3 });
		m_ballConfig.push(new int[7] { 2, 2, 2, 2, 3, 3, 3 });
		m_ballConfig.push(new int[9] { 2, 2, 2, 2, 2, 3, 3, 3, 3 });
		m_ballConfig.push(new int[11] { 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3 });
		m_ballConfig.push(new int[9] { 2, 2, 2, 2, 3, 3, 3, 3, 3 });
		m_ballConfig.push(new int[16]
		{
			1, 1, 2, 2, 2, 2, 3, 3, 3, 3,
			3, 3, 3, 3, 3, 3
		});
		m_nowMaterial = 0;
		mIsMiniGameBack = false;
	}

	public virtual void Start()
	{
		m_totalScore = 0;
		mSceneIndex = 0;
		mIsLoad = false;
		mIsLeftShow = false;
		mGunDirection = true;
	}

	public virtual void PlayOver()
	{
		mIsPlayMovie = false;
	}

	public virtual void Update()
	{
		float deltaTime = Time.deltaTime;
		// Stays frozen while the level-up movie plays, until `PlayOver` clears the flag.
		if (mIsLoad && mIsPlayMovie)
		{
			return;
		}
		// Coming back from a mini-game: close the level-up screen and rebuild the current level
		// directly.
		if (mIsLoad && mIsMiniGameBack)
		{
			mIsLoad = false;
			mIsMiniGameBack = false;
			UIManager.instance.OverShowLevelUp();
			beginLevel(m_level);
			UIManager.instance.m_timeTick.reset();
			if (instance.m_level == 11)
			{
				UIManager.instance.showTurnHelpPage();
			}
			return;
		}
		if (m_wallMoveState == 1)
		{
			// The step is capped so a slow frame moves the walls at most 400 × 0.013 = 5.2 units.
			if (deltaTime > 0.013f)
			{
				deltaTime = 0.013f;
			}
			Vector3 position = m_StrikeWall.transform.position;
			position.y -= m_speed * deltaTime;
			m_StrikeWall.transform.position = position;
			position = m_BWall.transform.position;
			position.y -= m_speed * deltaTime;
			m_BWall.transform.position = position;
			if (mIsLeftShow)
			{
				position = m_leftwall.transform.position;
				position.y -= m_speed * deltaTime;
				m_leftwall.transform.position = position;
			}
			// On landing, all walls are snapped to the exact rest height so overshoot does not
			// build up, and input is re-enabled.
			if (m_StrikeWall.transform.position.y <= m_StrikeWallPos.y)
			{
				position = m_StrikeWall.transform.position;
				position.y = m_StrikeWallPos.y;
				m_StrikeWall.transform.position = position;
				position = m_BWall.transform.position;
				position.y = m_StrikeWallPos.y;
				m_BWall.transform.position = position;
				if (mIsLeftShow)
				{
					position = m_leftwall.transform.position;
					position.y = m_StrikeWallPos.y;
					m_leftwall.transform.position = position;
				}
				m_CanControl = true;
				m_wallMoveState = 0;
			}
		}
		else
		{
			if (m_wallMoveState != 2)
			{
				return;
			}
			if (deltaTime > 0.013f)
			{
				deltaTime = 0.013f;
			}
			Vector3 position = m_StrikeWall.transform.position;
			position.y += m_speed * deltaTime;
			m_StrikeWall.transform.position = position;
			position = m_BWall.transform.position;
			position.y += m_speed * deltaTime;
			m_BWall.transform.position = position;
			if (mIsLeftShow)
			{
				position = m_leftwall.transform.position;
				position.y += m_speed * deltaTime;
				m_leftwall.transform.position = position;
			}
			if (m_StrikeWall.transform.position.y < m_StrikeUpPos.y)
			{
				return;
			}
			// A level-up transition that already ran ends here instead of rebuilding the wall.
			if (mIsLoad)
			{
				mIsLoad = false;
				UIManager.instance.OverShowLevelUp();
			}
			else if (mSceneIndex != (m_level - 1) / 5 + 1 && m_level % 5 == 1)
			{
				mIsLoad = true;
				mIsPlayMovie = true;
				if (mScene != null)
				{
					UnityEngine.Object.Destroy(mScene);
				}
				UIManager.instance.startToshowLevelUp((m_level - 1) / 5 + 1);
				mChangeBtn.SetActiveRecursively(false);
				SoundManager.instance.StopBack();
				return;
			}
			changeWall();
			// The old wall is replaced by the current level's wall at the raised height, its hit
			// count is reset, and lowering begins.
			UnityEngine.Object.Destroy(m_StrikeWall);
			m_StrikeWall = GameFactory.instance.createStrikeWall(m_level);
			m_StrikeWall.transform.position = m_StrikeUpPos;
			m_nowWall = m_level;
			m_hitbox = (HitBox)m_StrikeWall.GetComponentInChildren(typeof(HitBox));
			m_leftHits = m_hitbox.hitPoints.Length;
			mMaxHole = m_leftHits;
			m_hitbox.resetAll();
			mBounceWalleffects[0].clearMark();
			mBounceWalleffects[1].clearMark();
			m_wallMoveState = 1;
		}
	}

	public virtual void changeWall()
	{
		// Levels 1–5 give 0, levels 6–10 give 1, and so on.
		int materialIndex = (m_level - 1) / 5;
		if (materialIndex > 5)
		{
			materialIndex = 5;
		}
		mBounceWalleffects[0].changeWallMaterial(materialIndex);
		mBounceWalleffects[1].changeWallMaterial(materialIndex);
		int block = (m_level - 1) / 5;
		// A new scene and background track are made at the start of each block, or whenever no
		// scene exists.
		if (m_level % 5 == 1 || mScene == null)
		{
			if (mScene != null)
			{
				UnityEngine.Object.Destroy(mScene);
			}
			mSceneIndex = block + 1;
			mScene = GameFactory.instance.createScene(mSceneIndex);
			SoundManager.instance.playBack(block);
		}
		// Only levels 11–15 get a trap, and any trap left over from before is removed.
		if (m_level >= 11 && m_level <= 15)
		{
			if (mTrap != null)
			{
				UnityEngine.Object.Destroy(mTrap);
			}
			mTrap = GameFactory.instance.createTrap(3);
		}
		else if (mTrap != null)
		{
			UnityEngine.Object.Destroy(mTrap);
		}
		// With `mLeftWallBeginLev` at 3, block 2 and up (level 11 onward) show the left wall and
		// enable the gun-side button.
		if (mLeftWallBeginLev - 1 <= block)
		{
			mIsLeftShow = true;
			mChangeBtn.SetActiveRecursively(true);
		}
		else
		{
			mChangeBtn.SetActiveRecursively(false);
			mIsLeftShow = false;
		}
	}

	public virtual void reStart()
	{
		// Normally the existing walls are raised first, and `Update` then swaps the wall. When no
		// wall exists for a new level, one is built at the raised height and lowered straight
		// away.
		m_wallMoveState = 2;
		if (m_nowWall != m_level && m_StrikeWall == null)
		{
			m_StrikeWall = GameFactory.instance.createStrikeWall(m_level);
			m_StrikeWall.transform.position = m_StrikeUpPos;
			m_nowWall = m_level;
			m_hitbox = (HitBox)m_StrikeWall.GetComponentInChildren(typeof(HitBox));
			m_leftHits = m_hitbox.hitPoints.Length;
			mMaxHole = m_leftHits;
			m_hitbox.resetAll();
			m_wallMoveState = 1;
		}
		mBounceWalleffects[0].restart(m_level - 1);
		mBounceWalleffects[1].restart(m_level - 1);
		m_totalScore = 0;
		m_Playing_scoreShow.setNumber(m_totalScore);
		mPlayingLevelShow.setNumber(m_level);
		m_Sling.reStart();
		// Every old ball is destroyed before the level's configured balls are created and loaded
		// into the sling.
		int[] balls = (int[])m_ballConfig[m_level - 1];
		for (int i = 0; i < m_BallList.Length; i++)
		{
			GameObject ball = m_BallList[i];
			if (ball != null)
			{
				UnityEngine.Object.Destroy(ball);
			}
		}
		for (int i = 0; i < balls.Length; i++)
		{
			int type = balls[i];
			GameObject ball = GameFactory.instance.createBall(type);
			m_Sling.addBall(ball, type);
			m_BallList[i] = ball;
		}
		m_Sling.resetBallPos();
		m_isEndShow = false;
		showChangeBtn(true);
		mGunDirection = true;
		// Each restart puts the gun back on its right-hand setting.
		changeGunLR(true);
	}

	public virtual void HitTheBox(HitPoint _obj, Transform _pos)
	{
		int score = m_Sling.getScore();
		int type = _obj.type;
		int points = 0;
		switch (type)
		{
		case 1:
			points = 300;
			break;
		case 2:
			points = 500;
			break;
		case 3:
			points = 700;
			break;
		}
		// The base value depends on the hit point's type (300, 500 or 700). It is then shifted by
		// 100 per unit of difference from the sling's score, so type 2 against a sling score of 1
		// gives 500 + 100 = 600.
		points += (type - score) * 100;
		mUpScore.showScore(_pos, points, 2f, false);
		m_leftHits--;
		StartCoroutine_Auto(accumulateScores(points, 2f));
		SoundManager.instance.playEffect(6);
		// Clearing the last hit point ends the round as a win and blocks further input.
		if (m_leftHits <= 0)
		{
			m_CanControl = false;
			m_isEndShow = true;
			StartCoroutine_Auto(_gameOver());
			m_endTime = 0f;
			mIsWin = true;
			UIManager.instance.prepareForEnd();
		}
	}

	/// <summary>
	/// Returns `true` once the incremented level passes `m_maxLevels`, meaning there is no further
	/// level.
	/// </summary>
	public virtual bool addLevels()
	{
		m_level++;
		return m_level > m_maxLevels;
	}

	public virtual IEnumerator BallEmpty()
	{
		yield return new WaitForSeconds(1f);
		// Skipped if a win already began the end sequence during the one-second wait.
		if (!m_isEndShow)
		{
			m_CanControl = false;
			m_isEndShow = true;
			m_endTime = 0f;
			mIsWin = false;
			StartCoroutine_Auto(_gameOver());
			UIManager.instance.prepareForEnd();
		}
	}

	public virtual void changeGun()
	{
		// Switching sides is allowed only while the walls are at rest and the left wall is in use.
		if (m_wallMoveState != 0 || !mIsLeftShow)
		{
			return;
		}
		if (mGunDirection)
		{
			mGunDirection = false;
			changeGunLR(false);
		}
		else
		{
			mGunDirection = true;
			changeGunLR(true);
		}
	}

	/// <summary>
	/// Right uses a yaw of 40 and ID 1 on both bounce walls, and left uses -37 and ID 2.
	/// </summary>
	private void changeGunLR(bool _right)
	{
		m_Sling.setDltAngles(_right);
		if (_right)
		{
			Vector3 eulerAngles = mGunFrame.transform.eulerAngles;
			eulerAngles.y = 40;
			mGunFrame.transform.eulerAngles = eulerAngles;
			mBounceWalleffects[0].mNowID = 1;
			mBounceWalleffects[1].mNowID = 1;
			return;
		}
		Vector3 eulerAngles2 = mGunFrame.transform.eulerAngles;
		eulerAngles2.y = -37;
		mGunFrame.transform.eulerAngles = eulerAngles2;
		mBounceWalleffects[0].mNowID = 2;
		mBounceWalleffects[1].mNowID = 2;
	}

	public virtual void showChangeBtn(bool _b)
	{
		if (mIsLeftShow)
		{
			mChangeBtn.SetActiveRecursively(_b);
		}
		else
		{
			mChangeBtn.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// `m_nowWall` is reset so `reStart` treats the level as new, and the block's scene is then
	/// recreated afterwards.
	/// </summary>
	public virtual void beginLevel(int _level)
	{
		m_nowWall = -1;
		m_level = _level;
		changeWall();
		reStart();
		int block = (m_level - 1) / 5;
		if (mScene != null)
		{
			UnityEngine.Object.Destroy(mScene);
		}
		mScene = GameFactory.instance.createScene(block + 1);
	}

	public virtual void returnMainUI()
	{
		if (mScene != null)
		{
			UnityEngine.Object.Destroy(mScene);
		}
		if (mTrap != null)
		{
			UnityEngine.Object.Destroy(mTrap);
		}
		if (m_StrikeWall != null)
		{
			UnityEngine.Object.Destroy(m_StrikeWall);
		}
		for (int i = 0; i < m_BallList.Length; i++)
		{
			GameObject ball = m_BallList[i];
			if (ball != null)
			{
				UnityEngine.Object.Destroy(ball);
			}
		}
		m_Sling.reStart();
		// `Destroy` takes effect at the end of the frame, so the destroyed wall's transform can
		// still be moved here.
		Vector3 position = m_StrikeWall.transform.position;
		position.y = m_StrikeUpPos.y;
		m_StrikeWall.transform.position = position;
		position = m_BWall.transform.position;
		position.y = m_StrikeUpPos.y;
		m_BWall.transform.position = position;
		position = m_leftwall.transform.position;
		position.y = m_StrikeUpPos.y;
		m_leftwall.transform.position = position;
	}

	public virtual void returnMainUIEX()
	{
		UIManager.instance.returnMainUI();
	}

	public virtual void returnMiniGame()
	{
		Once.instance.mMiniGameInLevel = m_level;
		int miniGame = 0;
		// Levels 5, 10, 15, 20 and 25 map to mini-games 0–4, and any other level falls through to
		// 0.
		switch (m_level)
		{
		case 5:
			miniGame = 0;
			break;
		case 10:
			miniGame = 1;
			break;
		case 15:
			miniGame = 2;
			break;
		case 20:
			miniGame = 3;
			break;
		case 25:
			miniGame = 4;
			break;
		}
		SoundManager.instance.StopBack();
		// The chosen mini-game is passed as state 40 plus its index before the "Load" scene opens.
		GlobalData.instance.mNowState = 40 + miniGame;
		Application.LoadLevel("Load");
	}

	private IEnumerator _gameOver()
	{
		if (!m_isEndShow)
		{
			yield break;
		}
		GameObject ball = null;
		yield return new WaitForSeconds(1f);
		// Each ball left in the sling is taken from the end of the level's ball list backwards. It
		// gets a firework and a 100-point bonus, then is hidden, one per second.
		for (int i = 0; i < m_Sling.getLeftBalls(); i++)
		{
			int[] config = m_ballConfig[m_level - 1] as int[];
			ball = m_BallList[config.Length - 1 - i];
			_createBonusTxt(ball.transform);
			UnityEngine.Object.Instantiate(iFireWork, ball.transform.position, Quaternion.identity);
			ball.SetActiveRecursively(false);
			StartCoroutine_Auto(accumulateScores(100, 2f));
			yield return new WaitForSeconds(1f);
		}
		m_isEndShow = false;
		// A win hands the score to the UI's end check, and a loss reports the hits remaining
		// against the wall's total.
		if (mIsWin)
		{
			UIManager.instance.StartCoroutine_Auto(UIManager.instance.checkEnd(m_totalScore, m_level));
		}
		else
		{
			UIManager.instance.gameOver(m_leftHits, mMaxHole, false, m_level);
		}
		mIsWin = false;
	}

	public virtual IEnumerator accumulateScores(int _scores, float lastTime)
	{
		int thisnum = 0;
		while (true)
		{
			// Each frame moves the displayed count toward `_scores` by the remaining amount
			// divided by `lastTime`, plus 1 so it always arrives. For 600 with `lastTime` 2 it
			// goes 301, 451, 526 and so on.
			thisnum = (int)(thisnum + (_scores - thisnum) / lastTime + 1f);
			m_Playing_scoreShow.setNumber(m_totalScore + thisnum);
			if (thisnum >= _scores)
			{
				// `m_totalScore` is added to only once the count finishes, so overlapping counters
				// each display on top of the total as it stood.
				m_totalScore += _scores;
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Spawns a floating "+100" label that faces `mainCamera` above the given ball.
	/// </summary>
	private void _createBonusTxt(Transform ball)
	{
		GameObject bonusTxt = UnityEngine.Object.Instantiate(bonusTxtPrefab) as GameObject;
		UpSocre upScore = (UpSocre)bonusTxt.GetComponent("UpSocre");
		Board board = (Board)bonusTxt.GetComponent("Board");
		board.cameraToLookAt = mainCamera;
		upScore.showScore(ball, 100, 0.5f, true);
	}

	public virtual void Main()
	{
	}
}
