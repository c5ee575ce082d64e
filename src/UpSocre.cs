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
			// The pop-up rises 3 units per second until mConstTime has passed.
			float num = transform.position.y + Time.deltaTime * 3;
			Vector3 position = transform.position;
			float num2;
			Vector3 vector;
			float num3 = position.y = num2 = num;
			Vector3 vector2 = transform.position = vector = position;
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

	/// <summary>
	/// lastTime sets how long the pop-up lives. With isLeftBall, it also copies z, halves its
	/// scale, and is destroyed when it expires.
	/// </summary>
	public virtual void showSocre(Transform _pos, int _score, float lastTime, bool isLeftBall)
	{
		UpSocre upSocre = this;
		_isDestroy = isLeftBall;
		float num = lastTime;
		upSocre.mConstTime = num;
		int num2 = upSocre.getType(_score);
		upSocre.mChild.renderer.material = upSocre.mScores[num2];
		mTimes = 0;
		float num3 = _pos.position.x;
		Vector3 position = transform.position;
		float num4;
		Vector3 vector;
		float num5;
		float num6 = position.x = num4 = num3;
		Vector3 vector2 = transform.position = vector = position;
		num3 = _pos.position.y;
		vector = transform.position;
		float num7 = vector.y = num3;
		Vector3 vector3 = transform.position = vector;
		if (isLeftBall)
		{
			num5 = _pos.position.z;
			vector = transform.position;
			float num8 = vector.z = num5;
			Vector3 vector4 = transform.position = vector;
			transform.localScale = transform.localScale * 0.5f;
		}
		visible(true);
	}

	/// <summary>
	/// Scores are clamped to 100..700 and mapped to material index 0..6, so 350 picks index 2.
	/// </summary>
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
		result = _s / 100 - 1;
		return result;
	}

	public virtual void Main()
	{
	}
}
