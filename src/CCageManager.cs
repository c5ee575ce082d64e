/*
 * Runs the cage level: restart rearms every CBat, plays the door's Start clip and broadcasts
 * restartUp down its hierarchy. Each HoopEnd from a bat adds 200 points at the hitting object and
 * counts one down. The last hit opens the door with EndNow, reports a win to MiniGameControl and
 * broadcasts startUp.
 */
using System;
using UnityEngine;

[Serializable]
public class CCageManager : MonoBehaviour
{
    public CBat[] mBatsScript;
    public GameObject mDoor;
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
        while (i < mBatsScript.Length)
        {
            mBatsScript[i].reStart();
            i++;
        }
        mState = 1;
        mGoIndex = 0;
        mLeft = mBatsScript.Length;
        mDoor.animation.Play("Start");
        BroadcastMessage("restartUp");
        mMax = mLeft;
    }

    public virtual void Update()
    {
    }

    public virtual void HoopEnd(Transform _tra)
    {
        mLeft--;
        MiniGameControl.instance.addScore(_tra, 200);
        if (mLeft <= 0)
        {
            mDoor.animation.Play("EndNow");
            MiniGameControl.instance.GameWin();
            BroadcastMessage("startUp");
        }
    }

    public virtual void gameOver()
    {
        // Reports the bats still standing out of the count taken at the last restart.
        MiniGameUIManager.instance.gameOver(mLeft, mMax, false);
    }

    public virtual void Main()
    {
    }
}
