/*
 * Sets the title sprite to "C" followed by the page number, using the sprite fetched in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class TitalChange : MonoBehaviour
{
	private UISprite m_UISpr;

	public virtual void Awake()
	{
		m_UISpr = (UISprite)GetComponent("UISprite");
	}

	public virtual void setLevel(int Level)
	{
		m_UISpr.spriteName = "C" + Level;
	}

	public virtual void Main()
	{
	}
}
