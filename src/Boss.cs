/*
 * Shows or hides the whole boss object tree. Start hides it, so it stays hidden until BossManager
 * calls show.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class Boss : MonoBehaviour
{

    public GameObject mMain;

    public virtual void Start()
    {
        this.hide();
    }

	
    public virtual void Update()
    {
    }

	
    public virtual void show()
    {
        // The object must be active again before its animation is played.
        this.gameObject.SetActiveRecursively(true);
        this.mMain.animation.Play("Take001");
    }

	
    public virtual void hide()
    {
        this.gameObject.SetActiveRecursively(false);
    }

	
    public virtual void Main()
    {
    }
}
