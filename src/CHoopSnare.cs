/*
 * Catches the first object entering the trigger and turns off both colliders so it fires once. It
 * then tells its CHoop it was hit and spawns mFire at the snare's position.
 */
using System;
using UnityEngine;

[Serializable]
public class CHoopSnare : MonoBehaviour
{
    public CHoop mHoop;
    public GameObject mFire;

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        other.enabled = false;
        transform.collider.enabled = false;
        mHoop.CollideCallBack();
        Vector3 position = transform.position;
        Instantiate(mFire, position, Quaternion.identity);
    }

    public virtual void Main()
    {
    }
}
