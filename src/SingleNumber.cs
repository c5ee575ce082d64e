/*
 * One digit sprite of a numeric display, named as the prefix _fName followed by the digit. The
 * last digit set is kept so resetNowNumber can redraw it after numberRoot changes the prefix.
 */
using System;
using UnityEngine;

[Serializable]
public class SingleNumber : MonoBehaviour
{
	public int _id;

	public string _fName = "a";

	private int m_nowNumber;

	private UISprite m_UISpr;

	public virtual void Awake()
	{
		m_UISpr = (UISprite)GetComponent("UISprite");
	}

	public virtual void Start()
	{
		m_UISpr = (UISprite)GetComponent("UISprite");
	}

	public virtual void Update()
	{
	}

	public virtual void setNumber(int _n)
	{
		m_nowNumber = _n;
		m_UISpr.spriteName = _fName + _n;
	}

	public virtual void resetNowNumber()
	{
		m_UISpr = (UISprite)GetComponent("UISprite");
		m_UISpr.spriteName = _fName + m_nowNumber;
	}

	public virtual void visible(bool _b)
	{
		gameObject.SetActiveRecursively(_b);
	}

	public virtual void Main()
	{
	}
}
