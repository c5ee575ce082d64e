/*
 * A help button: the helper starts hidden, and a click shows it unless GameVO's pause flag equals
 * 1.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class UIPlayingHelpDown : MonoBehaviour
{

    public HelperShow mHelp;

    public virtual void Start()
    {
        this.mHelp.hide();
    }

	
    public virtual void OnClick()
    {
        if ((GameVO.instance.IsPause == 1))
        {
            return;
        }
        this.mHelp.show();
    }

 

    public virtual void Main()
    {
    }
}
