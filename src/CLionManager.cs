/*
 * Tracks the snare level used by levels 3 and 4. restart resets each CSnareCyc and sets the count
 * to the number of snares. Each HoopEnd adds 200 points and counts one down, and reaching zero
 * reports a win.
 */
using System;
using UnityEngine;

[Serializable]
public class CLionManager : MonoBehaviour
{
    public CSnareCyc[] mSnares;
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
        // Reached through MiniGameControl.GameOver when the level ends without a win; reports
        // remaining and total snares.
        MiniGameUIManager.instance.gameOver(mLeft, mMax, false);
    }

    public virtual void Main()
    {
    }
}
