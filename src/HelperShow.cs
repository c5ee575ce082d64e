/*
 * Help overlay with two pages, each a material on this sprite, flipped by clicking it while a
 * companion button sprite shows the matching arrow. show() stops time, turns off up to four
 * colliders, resets to the right page and starts listening. Any mouse press outside a fixed screen
 * rectangle then calls hide(), which undoes all of that and sets time back to scale 1. setHelpShow
 * picks which right-page material is used.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HelperShow : MonoBehaviour {


    public Collider mC1;
    public Collider mC2;
    public Collider mC3;
    public Collider mC4;

	private bool mListen;
    UISprite m_UISpr;

    public Material mHelpL;
    public Material mHelpR;
	public Material mHelpR2;

    public GameObject closeBtn;
    public GameObject changeBtn;

	private bool mIsOver15;
	
    private bool mL;

    public UISprite mBtnUISpr;

	// Use this for initialization
	public void Awake () {
			
        m_UISpr = (UISprite)GetComponent(typeof(UISprite));
		mIsOver15 = false;

	}
    public void Start()
    {
        m_UISpr = (UISprite)GetComponent(typeof(UISprite));
        mL = false;
        change(mL);
    }
	public void OnClick()
        {
            mL = !mL;
            change(mL);
    }

    public void Update()
    {
        if (!mListen)
            return;
        if (Input.GetMouseButtonDown(0))
            check();
    }

    private void check()
    {
        float x = Input.mousePosition.x;
        float y = Input.mousePosition.y;
            // Screen coordinates in pixels: x at or below 110 or at or above 840, or y at or below
            // 20 or at or above 570, counts as outside the panel; e.g. a press at (500, 300) keeps
            // it open, one at (50, 300) hides it.
            if (x <= 110 ||
                x >= 840 ||
              y <= 20 ||
              y >= 570)
                hide();
    }

    private void change(bool _l)
    {
        if(_l)
        {
            m_UISpr.material = mHelpL;
            m_UISpr.spriteName = "Main";
            mBtnUISpr.spriteName = "LeftBtn";
        }else
        {
            m_UISpr.material = mHelpR;
			// The alternate right page needs both the flag from setHelpShow and an assigned
			// mHelpR2; otherwise mHelpR stays.
			if(mIsOver15 && mHelpR2 != null)
			{
				m_UISpr.material = mHelpR2;
			}
            m_UISpr.spriteName = "Main";
            mBtnUISpr.spriteName = "RightBtn";
        }
    }

    public void show()
    {
        mListen = true;
        if (mC1) mC1.active = false;
        if (mC2) mC2.active = false;
        if (mC3) mC3.active = false;
        if (mC4) mC4.active = false;
        mL = false;
        change(mL);
        Time.timeScale = 0;
        gameObject.SetActiveRecursively(true);
        closeBtn.SetActiveRecursively(true);
		changeBtn.SetActiveRecursively(true);
    }
    public void hide()
    {
        mListen = false;
        if (mC1) mC1.active = true;
        if (mC2) mC2.active = true;
        if (mC3) mC3.active = true;
        if (mC4) mC4.active = true;
        Time.timeScale = 1;
        gameObject.SetActiveRecursively(false);
        closeBtn.SetActiveRecursively(false);
		changeBtn.SetActiveRecursively(false);
    }
	
	
	public void setHelpShow(int _value)
	{
		// Values of 11 and up select mHelpR2 the next time the right page is drawn; e.g. 10 keeps
		// mHelpR.
		if(_value >= 11)
			mIsOver15 = true;
		else
			mIsOver15 = false;
	}
}
