/*
 * Disables its own collider on first collision so each bat counts once, plays End and reports
 * HoopEnd to its parent manager; reStart rearms it.
 */
using System;
using UnityEngine;

[Serializable]
public class CBat : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void reStart()
    {
        transform.collider.enabled = true;
        transform.animation.Play("Begin");
    }

    public virtual void OnCollisionEnter(Collision collisionInfo)
    {
        transform.collider.enabled = false;
        transform.animation.Play("End");
        SendMessageUpwards("HoopEnd", collisionInfo.transform);
    }

    public virtual void Main()
    {
    }
}
