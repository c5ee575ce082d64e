/*
 * Shows a rating of one to three stars, lit from the left. setStarsFromScore reads the level's
 * three thresholds from GlobalData's mini-game or regular table, chosen by mIsMiniGame. It turns
 * the score into a star count and passes it to showStar.
 */
using System;
using UnityEngine;

[Serializable]
public class StarUIShow : MonoBehaviour
{
	public GameObject leftStar;

	public GameObject middleStar;

	public GameObject rightStar;

	public bool mIsMiniGame;

	[NonSerialized]
	private static int maxLevel = 1;

	public virtual void Start()
	{
	}

	public virtual void addScore()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void showStar(int _number)
	{
		// Counts 1..3 light that many stars from the left; 0 or any other value hides all three.
		if (_number == 0)
		{
			leftStar.SetActiveRecursively(false);
			middleStar.SetActiveRecursively(false);
			rightStar.SetActiveRecursively(false);
		}
		else if (_number == 1)
		{
			leftStar.SetActiveRecursively(true);
			middleStar.SetActiveRecursively(false);
			rightStar.SetActiveRecursively(false);
		}
		else if (_number == 2)
		{
			leftStar.SetActiveRecursively(true);
			middleStar.SetActiveRecursively(true);
			rightStar.SetActiveRecursively(false);
		}
		else if (_number == 3)
		{
			leftStar.SetActiveRecursively(true);
			middleStar.SetActiveRecursively(true);
			rightStar.SetActiveRecursively(true);
		}
		else
		{
			leftStar.SetActiveRecursively(false);
			middleStar.SetActiveRecursively(false);
			rightStar.SetActiveRecursively(false);
		}
	}

	public virtual void setStarsFromScore(int _nowScore, int _level)
	{
		UnityScript.Lang.Array array = null;
		int one = default(int);
		int two = default(int);
		int three = default(int);
		if (mIsMiniGame)
		{
			array = GlobalData.instance.MiniScoreArr;
			// Thresholds are stored three per level in a flat array, so level 4 reads entries 9,
			// 10 and 11.
			one = (int)array[(_level - 1) * 3];
			two = (int)array[(_level - 1) * 3 + 1];
			three = (int)array[(_level - 1) * 3 + 2];
		}
		else
		{
			array = GlobalData.instance.scoreArr;
			one = (int)array[(_level - 1) * 3];
			two = (int)array[(_level - 1) * 3 + 1];
			three = (int)array[(_level - 1) * 3 + 2];
		}
		// A score at or above the third threshold gets 3 stars, at or above the second gets 2, and
		// anything lower gets 1, so this never shows 0.
		int stars = (_nowScore < three) ? ((_nowScore >= two) ? 2 : 1) : 3;
		showStar(stars);
	}

	public virtual void Main()
	{
	}
}
