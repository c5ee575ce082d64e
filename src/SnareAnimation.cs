/*
 * collidefeedback plays the clip named "Take 001" on this object's animation component.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SnareAnimation : MonoBehaviour {
	
	
	// Use this for initialization
	public void Start() 
	{
		
	}
	public void Update() 
	{
		
	}
	public void changeTheAnimation() 
	{
		animation.Play("Take 001");
	}
	public void collidefeedback()
	{
		changeTheAnimation();
	}
}
