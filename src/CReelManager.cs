/*
 * Tracks the reels of level 5. restart rearms each CRellSnare and sets the count. Every HoopEnd
 * from a hit reel adds 200 points at the hitting object and counts one down, and at zero
 * MiniGameControl is told the level is won.
 */
using System;
using UnityEngine;

[Serializable]
public class CReelManager : MonoBehaviour
{
    public CRellSnare[] mSnares;
    private int mState;
    private int mGoIndex;
    private float mTime;
    private int mLeft;
    private int mMax;

    public virtual void Start()
    {
    }

    public virtual void restart()
    {
        int i = 0;
        while (i < mSnares.Length)
        {
            mSnares[i].restart();
            i++;
        }
        mState = 1;
        mGoIndex = 0;
        mLeft = mSnares.Length;
        mMax = mLeft;
    }

    public virtual void Update()
    {
    }

    public virtual void HoopEnd(Transform _tra)
    {
        mLeft--;
        MiniGameControl.instance.addScore(_tra, 200);
        if (mLeft <= 0) MiniGameControl.instance.GameWin();
    }

    public virtual void gameOver()
    {
        // Reached via MiniGameControl.GameOver on a loss; hands over the hits still needed and the
        // total.
        MiniGameUIManager.instance.gameOver(mLeft, mMax, false);
    }

    public virtual void Main()
    {
    }
}
