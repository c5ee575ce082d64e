/*
 * Spins about z at mFang times 5 degrees per second; a negative mFang reverses it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RotationZ : MonoBehaviour {
	
	
	// Use this for initialization
	
	public int mFang = 1;
	public void Start () 
	{
	}
	
	public void  Update () 
	{
		transform.Rotate(0,0,mFang*5*Time.deltaTime);
	}
}
