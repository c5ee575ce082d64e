/*
 * Makes a reel target that pulses in size. After a random wait it shrinks quickly to 0.3 of its
 * original scale, waits again, grows back to full size, and repeats until something enters its
 * trigger. A hit swaps in the dead material, stops the pulsing and reports HoopEnd upward. restart
 * restores the live state at full size, set to shrink first.
 */
using System;
using UnityEngine;

[Serializable]
public class CRellSnare : MonoBehaviour
{
    public bool m_enable;
    public Material mNormalMatr;
    public Material mDeadMatr;
    /// <summary>
    /// mFactor is a multiplier on the original x scale from mOrg. mFang is the direction, with -1
    /// for shrinking and +1 for growing.
    /// </summary>
    private float mOrg;
    private float mFactor;
    private float mSpeed;
    private int mFang;
    private bool mIsChange;
    private float mWaitTime;
    private float mTimes;
    private float mMinScale;

    public CRellSnare()
    {
        mMinScale = 0.3f;
    }

    public virtual void Awake()
    {
        // Captured in Awake, before any setScale call, so later scales are relative to the
        // authored size.
        mOrg = transform.localScale.x;
        mFactor = 1;
        mFang = -1;
        mSpeed = 5;
    }

    public virtual void Start()
    {
    }

    public virtual void restart()
    {
        m_enable = true;
        renderer.material = mNormalMatr;
        transform.collider.enabled = true;
        mFactor = 1;
        mFang = -1;
        setScale(1);
        randomTime();
        mIsChange = false;
        mTimes = 0;
    }

    public virtual void setScale(float factor)
    {
        // Both x and y come from the original x scale, so a reel authored with x and y unequal
        // becomes uniform after setScale.
        float tempX = factor * mOrg;
        Vector3 tempVec = transform.localScale;
        tempVec.x = tempX;
        transform.localScale = tempVec;
        float tempY = factor * mOrg;
        var tempVec1 = transform.localScale;
        tempVec1.y = tempY;
        transform.localScale = tempVec1;
    }

    public virtual void randomTime()
    {
        // The int overload of Random.Range excludes its max, so the pause is a whole 1, 2 or 3
        // seconds.
        mWaitTime = UnityEngine.Random.Range(1, 4);
    }

    public virtual void Update()
    {
        if (!m_enable) return;
        if (mIsChange)
        {
            // At speed 5 per second, going from 1 down to 0.3 takes about 0.14 seconds. Overshoot
            // past either bound is clamped, the direction flips and a new wait begins.
            mFactor += mFang * mSpeed * Time.deltaTime;
            if (mFactor > 1)
            {
                mFang = -1;
                mFactor = 1;
                mIsChange = false;
                randomTime();
            }
            else if (mFactor < mMinScale)
            {
                mFang = 1;
                mFactor = mMinScale;
                mIsChange = false;
                randomTime();
            }
            setScale(mFactor);
        }
        else
        {
            mTimes += Time.deltaTime;
            if (mTimes >= mWaitTime)
            {
                mIsChange = true;
                mTimes = 0;
            }
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // m_enable stays false after the first hit, so later contacts are ignored and the reel
        // keeps its current scale until restart.
        if (!m_enable) return;
        renderer.material = mDeadMatr;
        m_enable = false;
        transform.collider.enabled = false;
        SendMessageUpwards("HoopEnd", other.transform);
    }

    public virtual void Main()
    {
    }
}
