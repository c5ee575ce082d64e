/*
 * A button that hides the linked HelperShow when clicked.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class LRCloseDown : MonoBehaviour
{

    public HelperShow mHelperShow;

    public virtual void Start()
    {
    }

	
    public virtual void OnClick()
    {
        this.mHelperShow.hide();
    }

 

    public virtual void Main()
    {
    }
}
