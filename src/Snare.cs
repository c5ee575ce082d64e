/*
 * Keeps this collider off at start and after restartOnce; collidefeedback switches it on.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Snare : MonoBehaviour {
	
	
	// Use this for initialization
	public void  Start () 
	{
		transform.collider.enabled = false;
	}
	
	public void  restartOnce () 
	{
		transform.collider.enabled = false;
	}
	public void  collidefeedback () 
	{
		transform.collider.enabled = true;
	}




}
