/*
 * Toggles sound on each click, tells the sound manager, and swaps this button's sprite between the
 * normal and disabled music images; it starts enabled.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MusicDown : MonoBehaviour {

    public bool mCanPlay;

    public UISprite m_UISpr;
    // Use this for initialization
    public void Start () {
        mCanPlay = true;
    }
	
	public void OnClick(){

        mCanPlay = !mCanPlay;

        SoundManager.instance.setCanPlay(mCanPlay);

        if (mCanPlay)
            m_UISpr.spriteName = "music_normal";
        else
            m_UISpr.spriteName = "Music_disable";
    }
}
