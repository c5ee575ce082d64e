using System;
using UnityEngine;

[System.Serializable]
public class SelectLR : MonoBehaviour {

    // 0 is left 1 is right
    public int mLR;
    public SelectUI mSelectUI;
    // Use this for initialization
    public void  Start () {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}
    /// <summary>
    /// Passes 0 for left or 1 for right on to SelectUI.
    /// </summary>
    public void OnClick()
    {
        mSelectUI.setStarNumber(mLR);


    }
}
