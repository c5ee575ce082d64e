/*
 * Drives a six-slot level-select page: five regular levels and one mini-game slot. mNowLevel is
 * the current page, kept within 1..6 and shared by all methods. setLevelShow redraws the page from
 * the GlobalData tables, the page-step overload of setStarNumber moves the page, and
 * LevelButtonDown launches the chosen entry.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SelectUI : MonoBehaviour
{
	public GameObject[] mStar;

	public SelectStar[] mStarShow;

	public LevelUIShow[] mLevelShow;

	public int mNowLevel;

	public TitalChange mTitle;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void init()
	{
		mNowLevel = 1;
		setLevelShow(mNowLevel);
	}

	public virtual void setLevelShow(int _level)
	{
		LevelData[] mDatas = GlobalData.instance.mDatas;
		for (int i = 0; i < 5; i++)
		{
			// Page p shows mDatas entries (p-1)*5 through (p-1)*5+4, so page 2 shows entries 5..9.
			LevelData levelData = mDatas[(_level - 1) * 5 + i];
			if (levelData.mOpen)
			{
				setLevels(i, levelData.Level);
				setShowStar(i, true);
				setStarNumber(i, levelData.mMaxStar);
			}
			else
			{
				setLevels(i, -1);
				setShowStar(i, false);
			}
		}
		// Page 6 has no mini game, so its sixth slot and stars are hidden; other pages read
		// mMiniDatas[page-1].
		if (_level == 6)
		{
			mLevelShow[5].visible(false);
			mStar[5].SetActiveRecursively(false);
		}
		else
		{
			mLevelShow[5].visible(true);
			mStar[5].SetActiveRecursively(true);
			LevelData levelData2 = GlobalData.instance.mMiniDatas[_level - 1];
			if (levelData2.mOpen)
			{
				setLevels(5, 40);
				setShowStar(5, true);
				setStarNumber(5, levelData2.mMaxStar);
			}
			else
			{
				setLevels(5, -1);
				setShowStar(5, false);
			}
		}
		mTitle.setLevel(_level);
	}

	public virtual void setLevels(int _index, int _level)
	{
		// Any positive value shows as a number; zero or less, such as the -1 used for closed
		// entries, shows the lock.
		if (_level >= 40)
		{
			mLevelShow[_index].setLevel(_level);
		}
		else if (_level > 0)
		{
			mLevelShow[_index].setLevel(_level);
		}
		else
		{
			mLevelShow[_index].setLock();
		}
	}

	public virtual void setShowStar(int _index, bool _show)
	{
		mStar[_index].SetActiveRecursively(_show);
	}

	public virtual void setStarNumber(int _index, int _number)
	{
		mStarShow[_index].showStar(_number);
	}

	public virtual void setStarNumber(int _lr)
	{
		// Zero steps one page back and any other value one page forward, clamped to 1..6.
		if (_lr == 0)
		{
			mNowLevel--;
			if (mNowLevel < 1)
			{
				mNowLevel = 1;
			}
		}
		else
		{
			mNowLevel++;
			if (mNowLevel > 6)
			{
				mNowLevel = 6;
			}
		}
		setLevelShow(mNowLevel);
	}

	public virtual void LevelButtonDown(int _index)
	{
		// Button 6 is the mini-game slot, while buttons 1..5 map to slots 0..4.
		if (_index == 6)
		{
			if (mNowLevel >= 6)
			{
				return;
			}
			if (GlobalData.instance.mMiniDatas[mNowLevel - 1].mOpen)
			{
				MainUIManager.instance.PlayMiniGame(mNowLevel - 1);
			}
		}
		else
		{
			LevelData[] mDatas = GlobalData.instance.mDatas;
			// Buttons are 1-based, so page 2 button 3 gives level 8, read at mDatas[7], the same
			// entry setLevelShow drew in slot 2.
			int level = (mNowLevel - 1) * 5 + _index;
			LevelData levelData = mDatas[level - 1];
			if (levelData.mOpen)
			{
				MainUIManager.instance.PlayGame(level);
			}
		}
	}

	public virtual void Main()
	{
	}
}
