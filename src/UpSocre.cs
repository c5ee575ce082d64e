/*
 * A floating score label. showScore places it at a target, picks a material by score and shows it.
 * Update then lifts it 3 units per second until lastTime seconds pass, then hides it, and destroys
 * it if it was shown for the left ball.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UpSocre : MonoBehaviour
{
	public GameObject mChild;

	public Material[] mScores;

	private float mTimes;

	private float mConstTime = 2f;

	private bool mShow;

	private bool _isDestroy;

	public virtual void Awake()
	{
		visible(false);
	}

	public virtual void Update()
	{
		if (mShow)
		{
			mTimes += Time.deltaTime;
			Vector3 position = transform.position;
			position.y += Time.deltaTime * 3;
			transform.position = position;
			if (!(mTimes <= mConstTime))
			{
				visible(false);
				if (_isDestroy)
				{
					Destroy(gameObject);
				}
			}
		}
	}

	public virtual void visible(bool _b)
	{
		mShow = _b;
		gameObject.SetActiveRecursively(_b);
	}

	public virtual void showScore(Transform _pos, int _score, float lastTime, bool isLeftBall)
	{
		_isDestroy = isLeftBall;
		mConstTime = lastTime;
		mChild.renderer.material = mScores[getType(_score)];
		mTimes = 0;
		Vector3 position = transform.position;
		position.x = _pos.position.x;
		transform.position = position;
		position = transform.position;
		position.y = _pos.position.y;
		transform.position = position;
		if (isLeftBall)
		{
			position = transform.position;
			position.z = _pos.position.z;
			transform.position = position;
			// Left-ball labels also take the target's depth and shrink to half their current size.
			transform.localScale = transform.localScale * 0.5f;
		}
		visible(true);
	}

	private int getType(int _s)
	{
		int result = -1;
		if (_s < 100)
		{
			_s = 100;
		}
		if (_s > 700)
		{
			_s = 700;
		}
		// Scores are clamped to 100..700 and bucketed by hundreds into material indexes 0..6: 350
		// gives 2, 50 gives 0 and 900 gives 6.
		result = _s / 100 - 1;
		return result;
	}

	public virtual void Main()
	{
	}
}
