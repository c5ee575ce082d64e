/*
 * Sets this object's sprite to a level label or a lock, or shows and hides it. Levels 40 and up
 * all show the single "LMini" sprite; below that the name is "L" plus the number, e.g. 7 gives
 * "L7".
 */
using System;
using UnityEngine;

[System.Serializable]
public class LevelUIShow : MonoBehaviour {

    private UISprite m_UISpr;
    // Use this for initialization
    public void Awake()
    {
        m_UISpr = (UISprite)GetComponent(typeof(UISprite));
    }
    public void setLevel(int Level)
    {
        //L10
        if(Level >= 40){
            m_UISpr.spriteName = "LMini";
        }
        else
            m_UISpr.spriteName = "L" + Level;
    }
    public void setLock()
    {
        m_UISpr.spriteName = "Lock";
    }
    public void visible(bool _b)
    {
        gameObject.SetActiveRecursively(_b);
    }

}
