/*
 * Global audio player reached through the static instance set in Awake and kept across scene
 * loads. One background track plays at a time: playBack stops the current one and starts the menu
 * track for index 0 or a game track otherwise, StopBack fades it out over following Updates, and
 * setCanPlay mutes or re-enables sound.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SoundManager : MonoBehaviour {

    //static 静态变量是属于类本身的,不属于类的实例对像.

    [System.NonSerialized]
    public static SoundManager instance = null;

    public AudioSource[] BackSound;
	public AudioSource[] effectSound;
    public AudioSource MainUIBack;

    private AudioSource mNowBack;

    private bool mCanPlaySound;

    public void Awake()
    {
       SoundManager.instance = this;
       mCanPlaySound = true;
    }
    public void Start()
    {
        DontDestroyOnLoad(gameObject);
        mIsStopBack = false;
    }
    private bool mIsStopBack;
    // Update is called once per frame
    public void Update()
    {
        if(mIsStopBack)
        {
            // Volume drops by 1 per second, so a full-volume track fades out in one second before
            // it is stopped.
            mNowBack.volume = mNowBack.volume - Time.deltaTime;
            if(mNowBack.volume <= 0)
            {
                mIsStopBack = false;
                mNowBack.Stop();
            }
        }
    }
    //0代表主界面 背景 剩余代表游戏背景 最后两个代表关卡背景
    public void playBack(int _index)
    {
        if (!mCanPlaySound)
        {
            return;
        }
        mIsStopBack = false;
        if(mNowBack != null)
            mNowBack.Stop();
        if(_index == 0)
        {
            mNowBack = MainUIBack;
            mNowBack.volume = 1;
            mNowBack.Play();
        }else
        {
			// Indexes past the end play the last clip, e.g. 9 with 4 clips plays BackSound[3];
			// BackSound[0] is never reached, since 0 means the menu track.
			if(_index > BackSound.Length-1)
				_index = BackSound.Length-1;
            mNowBack = BackSound[_index];
            mNowBack.volume = 1;
            mNowBack.Play();
        }
    }

    public void StopBack()
    {
        if(mNowBack != null)
            mIsStopBack = true;
    }
	
	public void playEffect(int _index)
	{
		if (!mCanPlaySound){
			return;
		}

		if(_index >  effectSound.Length-1)
			Debug.Log("error:" + _index);

		effectSound[_index].Play();
	}
	
	public void setCanPlay(bool _can)
	{
		mCanPlaySound = _can;
        if (mNowBack != null)
            mNowBack.Stop();
        // Turning sound back on starts the menu track, not the one that was playing.
        if(_can)
            playBack(0);
	}
}
