/*
 * Moves this object down and back up in a loop: it waits 3 seconds, sinks 10 units at 5 units per
 * second, which takes 2 seconds, then rises back to its starting local y at the same speed and
 * waits again. mState 0, 1 and 2 are the wait, down and up phases, and topY holds the starting
 * height.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ear : MonoBehaviour {


	// Use this for initialization
	public void Start () 
	{
		mState = 0;
		mleftTime = 3;
		topY = transform.localPosition.y;
	}
    private float topY;
    private int mState;
    private float mleftTime;
	// Update is called once per frame
	public void Update () 
	{
		if(mState == 0)
		{
			mleftTime -= Time.deltaTime;
			if(mleftTime <= 0)
			{
				mState = 1;
				mleftTime = 3;
			}
		}else if(mState == 1)
		{
			float y = transform.localPosition.y - Time.deltaTime * 5;
			transform.localPosition = new Vector3(transform.localPosition.x,y,transform.localPosition.z);
			if(transform.localPosition.y <= topY - 10)
			{
				transform.localPosition = new Vector3(transform.localPosition.x,topY - 10,transform.localPosition.z);
				mState = 2;
			}
		}else if(mState == 2)
		{
			float y = transform.localPosition.y + Time.deltaTime * 5;
			transform.localPosition = new Vector3(transform.localPosition.x,y,transform.localPosition.z);
			if(transform.localPosition.y >= topY)
			{
				transform.localPosition = new Vector3(transform.localPosition.x,topY,transform.localPosition.z);
				mState = 0;
			}
				
		}
			
	}
}
