/*
 * A button whose click is passed straight on to HelperShow.OnClick.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class LRChangeDown : MonoBehaviour
{

    public HelperShow mHelperShow;

    public virtual void Start()
    {
    }

	
    public virtual void OnClick()
    {
        this.mHelperShow.OnClick();
    }

 

    public virtual void Main()
    {
    }
}
