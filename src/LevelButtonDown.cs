/*
 * Passes this button's configured level index to the select screen when clicked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LevelButtonDown : MonoBehaviour {

    public int mIndex;
    public SelectUI mSelectUI;

    public void  OnClick()
    {
        mSelectUI.LevelButtonDown(mIndex);
    }
}
