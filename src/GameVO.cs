/*
 * Keeps a global pause flag and a game-state field, reachable through a static instance that is
 * set on `Awake`.
 */
using System;
using UnityEngine;

[Serializable]
public class GameVO : MonoBehaviour
{
	[NonSerialized]
	public static GameVO instance;

	public int IsPause;

	public int m_gameState;

	public virtual void Awake()
	{
		instance = this;
		IsPause = 0;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void faceBookCallBack()
	{
	}

	public virtual void Main()
	{
	}
}
