/*
 * Plays one of three animation clips on this object, picked by a number.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class BallAnimation : MonoBehaviour
{

    public virtual void Start()
    {
    }

	
    public virtual void Update()
    {
    }

	
    public virtual void changeTheAnimation(int _index)
    {
        // Index 1 plays "wait", 2 plays "jumpInGun" and 3 plays "layDown". Any other value plays
        // nothing and leaves the current animation running.
        switch (_index)
        {
            case 1:
                this.animation.Play("wait");
                break;
            case 2:
                this.animation.Play("jumpInGun");
                break;
            case 3:
                this.animation.Play("layDown");
                break;
            default:
                break;
        }
    }

 

    public virtual void Main()
    {
    }
}
