/*
 * Moves an object in two phases driven by broadcasts. restartUp puts it back at its Awake position
 * and rotation and calls changeTheAnimation(1). startUp calls changeTheAnimation(3) and lets
 * Update lift it.
 */
using System;
using UnityEngine;

[Serializable]
public class GunAnimation : MonoBehaviour
{
    public BallAnimation mScript;
    public float mDelayTime;
    private bool mIsUp;
    private float mOrgY;
    private UnityEngine.Quaternion mRotation;
    private float mTime;
    private float mSpeed;

    public GunAnimation()
    {
        mDelayTime = 0.3f;
    }

    public virtual void Awake()
    {
        mOrgY = transform.localPosition.y;
        mRotation = transform.localRotation;
    }

    public virtual void Start()
    {
    }

    public virtual void restartUp()
    {
        mIsUp = false;
        var tempVec = transform.localPosition;
        tempVec.y = mOrgY;
        transform.localPosition = tempVec;
        transform.localRotation = mRotation;
        mScript.changeTheAnimation(1);
        mTime = 0;
        // mSpeed is set only here, so restartUp must run before startUp or the object spins
        // without rising.
        mSpeed = 20;
    }

    public virtual void startUp()
    {
        mIsUp = true;
        mScript.changeTheAnimation(3);
    }

    public virtual void Update()
    {
        if (mIsUp)
        {
            mTime += Time.deltaTime;
            // mTime grows only while mIsUp, so the 0.3 second default delay counts from startUp.
            // After it, the object climbs 20 units per second and turns 200 degrees per second
            // about its local x axis.
            if (mTime > mDelayTime)
            {
                float tempY = transform.localPosition.y + mSpeed * Time.deltaTime;
                Vector3 tempVec = transform.localPosition;
                tempVec.y = tempY;
                transform.localPosition = tempVec;
                transform.Rotate(200 * Vector3.right * Time.deltaTime);
            }
        }
    }

    public virtual void Main()
    {
    }
}
