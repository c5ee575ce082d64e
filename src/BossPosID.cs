/*
 * Tags a boss position with a number that BossManager.removePos matches.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class BossPosID : MonoBehaviour
{

    public int mID;

    public BossManager mBossManager;

    public virtual void Main()
    {
    }
}
