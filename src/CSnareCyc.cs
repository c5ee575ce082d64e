/*
 * A one-shot snare. restart, also run from Start, rearms it, hides mShowObj and broadcasts
 * restartOnce to its children. The first trigger entry shows mShowObj, broadcasts collidefeedback,
 * turns off both colliders and reports HoopEnd upward.
 */
using System;
using UnityEngine;

[Serializable]
public class CSnareCyc : MonoBehaviour
{
    public GameObject mShowObj;
    public bool m_enable;

    public virtual void Start()
    {
        restart();
    }

    public virtual void restart()
    {
        m_enable = true;
        BroadcastMessage("restartOnce");
        if (mShowObj) mShowObj.renderer.enabled = false;
        transform.collider.enabled = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (!m_enable) return;
        if (mShowObj) mShowObj.renderer.enabled = true;
        m_enable = false;
        BroadcastMessage("collidefeedback");
        other.collider.enabled = false;
        transform.collider.enabled = false;
        SendMessageUpwards("HoopEnd", other.transform);
    }

    public virtual void Main()
    {
    }
}
