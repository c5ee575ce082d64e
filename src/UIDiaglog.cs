/*
 * Shows a failure message picture after a lost level. show first loads the atlas for the level's
 * range, then takes the next name from one of two rotating GlobalData counters: one for time-outs,
 * one for other failures. It places the sprite at a fixed position and size.
 */
using System;
using UnityEngine;

[Serializable]
public class UIDiaglog : MonoBehaviour
{
	public UISprite mDiaglog;

	public GameObject mDiaglogObj;

	private string mDiaglogName;

	private bool mIsShow;

	private GameObject mGameObjects;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (mIsShow)
		{
		}
	}

	public virtual void LoadResource(int _level)
	{
		// Levels map five per page, clamped to 2..6: level 3 gives page 1, raised to 2; level 27
		// gives 6; levels 40 and up use 2.
		int page = _level / 5 + 1;
		if (_level >= 40)
		{
			page = 2;
		}
		if (page < 2)
		{
			page = 2;
		}
		if (page > 6)
		{
			page = 6;
		}
		mGameObjects = (GameObject)Resources.Load("Diaglogs/L" + page);
		// Takes the first UIAtlas component on the loaded prefab as the sprite's atlas.
		mDiaglog.atlas = (UIAtlas)mGameObjects.GetComponents(typeof(UIAtlas))[0];
	}

	public virtual void show(int _left, int _Max, bool _time, int _level)
	{
		LoadResource(_level);
		Debug.Log("Left:" + _left + " In:" + (_Max - _left) + " Max:" + _Max + " Time:" + _time);
		mDiaglogName = string.Empty;
		mIsShow = false;
		if (_time)
		{
			// Time-out names cycle through indexes 0..4 and other failures through 0..25, wrapping
			// to 0 after the last.
			mDiaglogName = "timeOut" + GlobalData.instance.mTimeOutLogIndex.ToString();
			GlobalData.instance.mTimeOutLogIndex++;
			if (GlobalData.instance.mTimeOutLogIndex > 4)
			{
				GlobalData.instance.mTimeOutLogIndex = 0;
			}
		}
		else
		{
			mDiaglogName = GlobalData.instance.mFailedLogIndex.ToString();
			GlobalData.instance.mFailedLogIndex++;
			if (GlobalData.instance.mFailedLogIndex > 25)
			{
				GlobalData.instance.mFailedLogIndex = 0;
			}
		}
		if (mDiaglogName != string.Empty)
		{
			mIsShow = true;
			mDiaglog.spriteName = mDiaglogName + ".png";
			gameObject.SetActiveRecursively(true);
		}
		else
		{
			gameObject.SetActiveRecursively(false);
		}
		Vector3 localPosition = mDiaglog.transform.localPosition;
		localPosition.x = 1.4f;
		localPosition.y = -1.95f;
		mDiaglog.transform.localPosition = localPosition;
		Vector3 localScale = mDiaglog.transform.localScale;
		localScale.x = 2.5f;
		localScale.y = 0.45f;
		mDiaglog.transform.localScale = localScale;
	}

	public virtual void Main()
	{
	}
}
