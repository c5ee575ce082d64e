using System;
using UnityEngine;

/// <summary>
/// Moves x (mXY 0), y (1) or the rotation's z angle (other values) back and forth about its
/// starting value.
/// </summary>
[System.Serializable]
public class MoveXY : MonoBehaviour {
	
	
	// Use this for initialization
	
	public float mMaxValue = 5;
	public float mMinValue = 5;
	public float mSpeed = 2;
	public int mXY;
	private float mOrgX;
	private float mOrgY;
    private float mOrgR;
	public int mSign = 1;
	
	public void  Start () 
	{
		mOrgX = transform.localPosition.x;
		mOrgY = transform.localPosition.y;
        mOrgR = transform.localEulerAngles.z;
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
		float tempValue = 0;
		float orgValue;
		
		if(mXY == 0){
			tempValue = transform.localPosition.x;
			orgValue = mOrgX;
		}
		else if(mXY == 1){
			tempValue = transform.localPosition.y;
			orgValue = mOrgY;
		}else {
			// The z angle in degrees, taken as the nearest turn to the start so it never wraps.
			tempValue = mOrgR + Mathf.DeltaAngle(mOrgR, transform.localEulerAngles.z);
			orgValue = mOrgR;
		}
			

		tempValue += mSign * mSpeed * Time.deltaTime;
		
		// Overshoot is clamped to the limit and the direction flips; e.g. start 0 with max 5 turns
		// at 5.
		if(mSign > 0){
			if(tempValue > orgValue + mMaxValue){
				tempValue = orgValue + mMaxValue;
				
				mSign = -1;
			}
		}else{
			if(tempValue < orgValue - mMinValue){
				tempValue = orgValue - mMinValue;

				mSign = 1;
			}
		}
	
		
		if(mXY == 0){
			float y = tempValue;
			
			Vector3 e = transform.localPosition;
			e.x = y;
			
			transform.localPosition = e;
		}
		else if(mXY == 1){
			float y = tempValue;
			
			Vector3 e = transform.localPosition;
			e.y = y;
			
			transform.localPosition = e;
		}else {
			float y = tempValue;
			
			Vector3 e = transform.localEulerAngles;
			e.z = y;
			
			transform.localEulerAngles = e;
		}
		
		
	}
	
	
	
}
