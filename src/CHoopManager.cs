/*
 * Runs the hoop level. restart rearms each hoop at a random height, and Update then starts the
 * hoops one at a time. HoopEnd counts the hits and declares the win when none are left.
 */
using System;
using UnityEngine;

[Serializable]
public class CHoopManager : MonoBehaviour
{
    public CHoop[] mHoopsScript;
    public GameObject[] mHoops;
    private int mState;
    private int mGoIndex;
    private float mTime;
    private int mLeft;
    private int mMax;

    public virtual void Start()
    {
        mState = 0;
        mGoIndex = 0;
        mLeft = mHoopsScript.Length;
    }

    public virtual void Update()
    {
        if (mState == 1)
        {
            mTime += Time.deltaTime;
            // A hoop starts every 0.75 seconds, at 0.75, 1.5 and 2.25 seconds. Because mGoIndex
            // stops at three, hoops past the third are not started here, and at least three are
            // needed.
            if (mTime >= 0.75f)
            {
                mTime = 0;
                mHoopsScript[mGoIndex].StartAnimation();
                mGoIndex++;
                if (mGoIndex >= 3) mState = 2;
            }
        }
    }

    public virtual void restart()
    {
        Vector3 tempVec;
        int i = 0;
        while (i < mHoopsScript.Length)
        {
            // The int overload of Random.Range excludes its max, so the offset is 0 to 4 and local
            // y lands between -73 and -69. mHoops must line up with mHoopsScript by index.
            float tempRan = UnityEngine.Random.Range(0, 5);
            float ranY = -73 + tempRan;
            tempVec = mHoops[i].transform.localPosition;
            tempVec.y = ranY;
            mHoops[i].transform.localPosition = tempVec;
            mHoopsScript[i].reStart();
            i++;
        }
        mState = 1;
        mGoIndex = 0;
        mLeft = mHoopsScript.Length;
        mMax = mLeft;
    }

    public virtual void HoopEnd(Transform _tra)
    {
        mLeft--;
        MiniGameControl.instance.addScore(_tra, 200);
        if (mLeft <= 0)
        {
            int i = 0;
            while (i < mHoopsScript.Length)
            {
                mHoopsScript[i].EndAnimation();
                i++;
            }
            MiniGameControl.instance.GameWin();
        }
    }

    public virtual void gameOver()
    {
        MiniGameUIManager.instance.gameOver(mLeft, mMax, false);
    }

    public virtual void Main()
    {
    }
}
