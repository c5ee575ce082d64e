/*
 * Showing the page freezes game time and sets GameVO's pause flag; hiding it restores time scale 1
 * and clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class TurnHelpPageController : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void show(bool isOn)
	{
		int scale;
		if (isOn)
		{
			scale = 0;
		}
		else
		{
			scale = 1;
		}
		Time.timeScale = scale;
		GameVO.instance.IsPause = ((!isOn) ? 0 : 1);
		gameObject.SetActiveRecursively(isOn);
	}

	public virtual void closeBtnClick()
	{
		show(false);
	}

	public virtual void Main()
	{
	}
}
