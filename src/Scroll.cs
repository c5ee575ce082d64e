/*
 * Runs a timed picture sequence through the value of mState, stepped once per frame in Update.
 * StartToShow and StartToEndShow show a movie picture and start a 3-second wait in state 11. State
 * 12 then either moves the end sequence on to its next picture, or, for a level, hides the movie
 * and starts the scroll sequence at state 0. States 0 to 4 play the scroll animation, wait, fade
 * all level markers in, fade one of them out, wait again, and then call GameStateControl.PlayOver.
 * State -1 leaves the object idle.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class Scroll : MonoBehaviour
{

    public GameObject mBackMask;

    public GameObject mScroll;

    public GameObject mTitle;

    public GameObject[] mLevels;

    public Material[] m_materialList;

    public GameObject mMovie;

    public Material mMovieMater;

    private int mLevel;

    /// <summary>
    /// -1 is idle, 0 to 4 are the scroll steps and 11 to 12 are the movie steps. The field starts
    /// at 0, so the scroll step begins on the first Update unless a Start method changes the state
    /// first.
    /// </summary>
    private int mState;

    private float mTime;

    private float mAlpha;

    private int mEndMaps;
    
    public virtual void Start()
    {
        // Makes the backing mask half transparent.
        Color _color = this.mBackMask.renderer.material.color;
        _color.a = 0.5f;
        this.mBackMask.renderer.material.color = _color;
    }

	
    public virtual void Update()
    {
        Color _color;
        switch (this.mState)
        {
            case 0:
                this.mScroll.animation.Play("Take 001");
                // Waits 2 seconds after the scroll animation starts before the markers fade in.
                this.mTime = 2f;
                this.mState = 1;
                break;
            case 1:
                this.mTime -= Time.deltaTime;
                if ((this.mTime < 0))
                {
                    this.mState = 2;
                    this.mAlpha = 0;
                }
                break;
            case 2:
                // Fades in at 0.4 per second, so about 2.5 seconds from 0 to 1.
                this.mAlpha = this.mAlpha + (Time.deltaTime * 0.4f);
                this.setLevelsAlpha(this.mAlpha);
                if ((this.mAlpha >= 1))
                {
                    // Snaps to exactly 1 so any overshoot from the last frame is not kept.
                    this.setLevelsAlpha(1f);
                    this.mState = 3;
                    this.mAlpha = 1;
                }
                break;
            case 3:
                this.mAlpha -= Time.deltaTime * 0.3f;
                // Only the marker at index mLevel-2 fades out, at 0.3 per second, which takes
                // about 3.3 seconds. For level 3 that is index 1, the first marker
                // setLevelsVisible left shown.
                _color = this.mLevels[this.mLevel - 2].renderer.material.color;
                _color.a = this.mAlpha;
                this.mLevels[this.mLevel - 2].renderer.material.color = _color;
                if ((this.mAlpha < 0))
                {
                    _color = this.mLevels[this.mLevel - 2].renderer.material.color;
                    _color.a = 0;
                    this.mLevels[this.mLevel - 2].renderer.material.color = _color;
                    // Holds for 2.5 seconds after the fade-out before handing control back.
                    this.mTime = 2.5f;
                    this.mState = 4;
                }
                break;
            case 4:
                this.mTime -= Time.deltaTime;
                if ((this.mTime < 0))
                {
                    GameStateControl.instance.PlayOver();
                    this.mState = -1;
                }
                break;
            case 11:
                this.mTime -= Time.deltaTime;
                if ((this.mTime < 0))
                {
                    this.mState = 12;
                }
                break;
            case 12:
                // mLevel -1 marks the end sequence set by StartToEndShow.
                if ((this.mLevel == -1))
                {
                    // The end sequence starts on "movie06"; mEndMaps going 0 to 1 to 2 loads
                    // "movie07" and then "movie08", each for 3 seconds. When mEndMaps is already
                    // 2, the sequence returns to the main UI, so three pictures show in total.
                    if ((this.mEndMaps < 2))
                    {
                        this.mEndMaps++;
                        this.mMovieMater.mainTexture = Resources.Load("WinCartoon/movie0" + (6 + this.mEndMaps)) as Texture;
                        this.mState = 11;
                        this.mTime = 3f;
                    }
                    else
                    {
                        this.mState = -1;
                        GameStateControl.instance.returnMainUIEX();
                    }
                }
                else
                {
                    this.mMovie.SetActiveRecursively(false);
                    this.mMovieMater.mainTexture = null;
                    // Title materials are indexed from level 2, so level 2 uses material 0.
                    this.mTitle.renderer.material = this.m_materialList[this.mLevel - 2];
                    this.setLevelsVisible(this.mLevel);
                    // Markers start fully transparent so state 2 can fade them in.
                    this.setLevelsAlpha(0f);
                    this.mState = 0;
                }
                break;
            default:
                break;
        }
    }

	
    public virtual void StartToShow(int _level)
    {
        this.visible(true);
        // The picture number is one below the level: level 3 loads "movie02".
        this.mMovieMater.mainTexture = Resources.Load("WinCartoon/movie0" + (_level - 1)) as Texture;
        this.mMovie.SetActiveRecursively(true);
        this.mState = 11;
        this.mLevel = _level;
        this.mTime = 3f;
    }

	
    public virtual void StartToEndShow()
    {
        this.visible(true);
        this.mMovieMater.mainTexture = Resources.Load("WinCartoon/movie06") as Texture;
        this.mMovie.SetActiveRecursively(true);
        this.mState = 11;
        this.mLevel = -1;
        this.mTime = 3f;
        this.mEndMaps = 0;
    }

	
    /// <summary>
    /// Turns the whole object tree on or off.
    /// </summary>
    public virtual void visible(bool _B)
    {
        this.gameObject.SetActiveRecursively(_B);
    }

	
    /// <summary>
    /// Sets the alpha on exactly the first five markers, so mLevels needs at least five entries.
    /// </summary>
    public virtual void setLevelsAlpha(float _a)
    {
        Color _color = this.mLevels[0].renderer.material.color;
        _color.a = _a;
        this.mLevels[0].renderer.material.color = _color;
        _color = this.mLevels[1].renderer.material.color;
        _color.a = _a;
        this.mLevels[1].renderer.material.color = _color;
        _color = this.mLevels[2].renderer.material.color;
        _color.a = _a;
        this.mLevels[2].renderer.material.color = _color;
        _color = this.mLevels[3].renderer.material.color;
        _color.a = _a;
        this.mLevels[3].renderer.material.color = _color;
        _color = this.mLevels[4].renderer.material.color;
        _color.a = _a;
        this.mLevels[4].renderer.material.color = _color;
    }

	
    /// <summary>
    /// Hides markers below index _level-2 and shows the rest: _level 4 hides 0 and 1 and shows 2 to
    /// 4, while _level 2 shows all five.
    /// </summary>
    public virtual void setLevelsVisible(int _level)
    {
        _level -= 2;
        for (int i = 0 ; (i < 5); i++) 
        {
            if ((i < _level))
            {
                this.mLevels[i].SetActiveRecursively(false);
            }
            else
            {
                this.mLevels[i].SetActiveRecursively(true);
            }
        }
    }

 

    public virtual void Main()
    {
    }
}
