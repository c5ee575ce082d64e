/*
 * On trigger entry, turns off both colliders so the contact counts once, then reports HoopEnd to
 * the managers above.
 */
using System;
using UnityEngine;

[Serializable]
public class CSnare : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        other.collider.enabled = false;
        transform.collider.enabled = false;
        SendMessageUpwards("HoopEnd", other.transform);
    }

    public virtual void Main()
    {
    }
}
