/*
 * Every 5 seconds of scaled time, turns this object a fixed 90 degrees about z in one step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RotationZEx : MonoBehaviour {
	
	
	// Use this for initialization
	private float mTime;
	
	public void Start () 
	{
		mTime = 5;
	}
	
	public void Update () 
	{
		mTime -= Time.deltaTime;
		if(mTime <= 0)
		{
			mTime = 5;
			transform.Rotate(0,0,90);
		}
	}
}
