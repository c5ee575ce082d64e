/*
 * Makes the boss appear at a random position for a fixed time, then hides it and waits before the
 * next appearance. Start copies the inspector positions into a working list, and removePos takes
 * entries out of that list. Nothing adds them back, so removed positions are not picked again, and
 * once the list is empty the boss stops appearing. Update switches between two phases using
 * mIsShow: while hidden it counts mHideTime down, and while shown it counts mLiveTime up.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class BossManager : MonoBehaviour
{

    public Boss mBoss;

    /// <summary>
    /// Used as the fixed wait in seconds before each appearance; no random value is drawn from it.
    /// </summary>
    public float mRandomTime = 1;

    private float mHideTime;

    public Transform[] mPoses;

    private float mLiveTime;

    private bool mIsShow;

    /// <summary>
    /// Working copy of mPoses that removePos shrinks, leaving mPoses itself unchanged.
    /// </summary>
    private UnityScript.Lang.Array mPosArray;

    private Transform mNowPos;

    public virtual void Start()
    {
        this.mLiveTime = 0;
        this.mIsShow = false;
        this.mHideTime = this.mRandomTime;
        this.mPosArray = new UnityScript.Lang.Array();
        for (int i = 0 ; (i < this.mPoses.Length); i++) {
            this.mPosArray.push(this.mPoses[i]);
        }
    }

	
    /// <summary>
    /// Removes only the first entry whose BossPosID.mID equals _id; if nothing matches, the list is
    /// unchanged. Start must have run first, because it builds the list.
    /// </summary>
    public virtual void removePos(int _id)
    {
        for (int i = 0 ; (i < this.mPosArray.length); i++) {
            Transform _pos = this.mPosArray[i] as Transform;
            BossPosID _posID  = (BossPosID)_pos.gameObject.GetComponent("BossPosID");
            if ((_id == _posID.mID))
            {
                this.mPosArray.RemoveAt(i);
                break;
            }
        }
    }

	
    public virtual void Update()
    {
        Vector3 _bossPos;
        if (!this.mIsShow)
        {
            // The countdown runs before the empty check, so it keeps falling even after no
            // positions remain.
            this.mHideTime -= Time.deltaTime;
            if ((this.mPosArray.length <= 0))
            {
                return;
            }
            if ((this.mHideTime <= 0))
            {
                this.mBoss.show();
                // The integer Random.Range excludes its maximum, so this gives 1 to length and the
                // index below becomes 0 to length-1; with three positions, 1..3 maps to entries
                // 0..2.
                int _index = UnityEngine.Random.Range(1, this.mPosArray.length + 1); 
                this.mNowPos = this.mPosArray[_index - 1] as Transform;
                // Only x and y are copied from the chosen point, so the boss keeps its own z. Each
                // axis is written back separately because position returns a copy.
                _bossPos = this.mBoss.transform.position;
                _bossPos.x = this.mNowPos.position.x;
                this.mBoss.transform.position = _bossPos;
                _bossPos = this.mBoss.transform.position;
                _bossPos.y = this.mNowPos.position.y;
                this.mBoss.transform.position = _bossPos;
                this.mIsShow = true;
                this.mLiveTime = 0;
            }
        }
        else
        {
            this.mLiveTime += Time.deltaTime;
            // Reapplied every frame while shown, so the boss follows the chosen point if that
            // point moves.
            _bossPos = this.mBoss.transform.position;
            _bossPos.x = this.mNowPos.position.x;
            this.mBoss.transform.position = _bossPos;
            _bossPos = this.mBoss.transform.position;
            _bossPos.y = this.mNowPos.position.y;
            this.mBoss.transform.position = _bossPos;
            // After 1.75 seconds on screen the boss hides and the wait starts again from
            // mRandomTime.
            if ((this.mLiveTime >= 1.75f))
            {
                this.mBoss.hide();
                this.mHideTime = this.mRandomTime;
                this.mIsShow = false;
            }
        }
    }

 

    public virtual void Main()
    {
    }
}
