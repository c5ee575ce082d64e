/*
 * Draws the countdown bar and a single warning digit. UpdateTime scales the bar against the full
 * height recorded in Awake. The first time the value drops to 9.9 or below, it switches to red
 * sprites and starts showing whole seconds. The warning can only trigger again after reset.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeTick : MonoBehaviour
{
	public UISprite mUp;

	public UISprite mSign;

	public SingleNumber mNumber1;

	public GameObject mgUp;

	public GameObject mgNum1;

	private float m_totalHeight;

	private bool mIsWarn;

	public virtual void Awake()
	{
		m_totalHeight = mgUp.transform.localScale.y;
	}

	public virtual void Start()
	{
	}

	public virtual void UpdateTime(float _tNow, float _tMax)
	{
		Vector3 localScale = mgUp.transform.localScale;
		// Height is proportional to time left: 5 of 20 seconds gives a quarter of the full height.
		localScale.y = m_totalHeight * (_tNow / _tMax);
		mgUp.transform.localScale = localScale;
		if (!mIsWarn && !(_tNow > 9.9f))
		{
			mIsWarn = true;
			mUp.spriteName = "TKDown_Red";
			mSign.spriteName = "TKSign_Red";
			mgNum1.SetActiveRecursively(true);
			Vector3 localPosition = mgNum1.transform.localPosition;
			localPosition.x = -0.7f;
			mgNum1.transform.localPosition = localPosition;
		}
		if (mIsWarn)
		{
			int seconds = (int)_tNow;
			if (seconds >= 9)
			{
				seconds = 9;
			}
			if (seconds <= 0)
			{
				seconds = 0;
			}
			mNumber1.setNumber(seconds);
		}
	}

	public virtual System.Collections.IEnumerator countScores(float totalLastTime, float maxTime)
	{
		float time = 0;
		while (true)
		{
			// Each frame closes a thirtieth of the remaining gap, so a total of 30 shows 29, then
			// about 28.03, slowing as it nears the end. The loop stops within one second of the
			// total and then draws zero.
			time += (totalLastTime - time) / 30;
			UpdateTime(totalLastTime - time, maxTime);
			if (!(time < totalLastTime - 1))
			{
				break;
			}
			yield return null;
		}
		UpdateTime(0, maxTime);
	}

	public virtual void reset()
	{
		mUp.spriteName = "TKDown_Nor";
		mSign.spriteName = "TKSign_Time";
		Vector3 localScale = mgUp.transform.localScale;
		localScale.y = m_totalHeight;
		mgUp.transform.localScale = localScale;
		mIsWarn = false;
		mgNum1.SetActiveRecursively(false);
		Vector3 localPosition = mgNum1.transform.localPosition;
		// Parks the hidden digit far off to the side; the warning branch moves it back to -0.7.
		localPosition.x = 1000000;
		mgNum1.transform.localPosition = localPosition;
	}

	public virtual void Main()
	{
	}
}
