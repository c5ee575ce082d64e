/*
 * Any collider entering this object's trigger makes the linked MarkEffect move its mark, whatever
 * that collider belongs to.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class MarkClooide : MonoBehaviour
{

    public MarkEffect mMarkeff;

    public virtual void Start()
    {
    }

	
    public virtual void OnTriggerEnter( UnityEngine.Collider other  )
    {
        this.mMarkeff.changeMarkPos();
    }

 

    public virtual void Main()
    {
    }
}
