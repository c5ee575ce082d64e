/*
 * Drives one hoop through a timed animation cycle. StartAnimation plays Start, and 1.5 seconds
 * later Update crossfades to Loop. After CollideCallBack reports the hit upward, another 1.5
 * seconds pass before End plays. reStart returns the hoop to idle with its collider on.
 */
using System;
using UnityEngine;

[Serializable]
public class CHoop : MonoBehaviour
{
    public int ID;
    private float _startTime;
    /// <summary>
    /// 0 idle, 1 starting, 2 looping, 3 hit and waiting, 4 ended; only states 1 and 3 advance in
    /// Update.
    /// </summary>
    private int _state;
    public Collider _collider;

    public virtual void Awake()
    {
        // Keeps the clips running while the hoop is off-screen, so culling cannot freeze the timed
        // cycle.
        animation.cullingType = AnimationCullingType.AlwaysAnimate;
    }

    public virtual void Start()
    {
        _state = 0;
    }

    public virtual void Update()
    {
        if (_state == 1)
        {
            _startTime += Time.deltaTime;
            if (_startTime >= 1.5f)
            {
                PlayAnimation(2);
                _state = 2;
                _startTime = 0;
            }
        }
        else if (_state == 3)
        {
            _startTime += Time.deltaTime;
            if (_startTime >= 1.5f)
            {
                PlayAnimation(3);
                _state = 4;
            }
        }
    }

    public virtual void reStart()
    {
        PlayAnimation(3);
        _state = 0;
        _collider.enabled = true;
    }

    public virtual void StartAnimation()
    {
        PlayAnimation(1);
        _startTime = 0;
        _state = 1;
    }

    public virtual void EndAnimation()
    {
    }

    private void PlayAnimation(int _index)
    {
        string aniName = null;
        switch (_index)
        {
            case 1:
                aniName = "Start";
                // Only the Start clip cuts in at once; the other cases crossfade from whatever is
                // playing.
                animation.Play(aniName);
                break;

            case 2:
                aniName = "Loop";
                animation.CrossFade(aniName);
                break;

            case 3:
                aniName = "End";
                animation.CrossFade(aniName);
                break;

            default:
                aniName = "End";
                animation.CrossFade(aniName);
                break;
        }
    }

    public virtual void CollideCallBack()
    {
        _state = 3;
        _startTime = 0;
        // The managers pass this transform on to MiniGameControl.addScore as the score position.
        SendMessageUpwards("HoopEnd", _collider.transform);
    }

    public virtual void Main()
    {
    }
}
