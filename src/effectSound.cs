using System;
using UnityEngine;

[System.Serializable]
public class effectSound : MonoBehaviour {


	// Use this for initialization

    public int soundIndex;
    /// <summary>
    /// Number of collisions that still play the sound; set to 3 in the constructor.
    /// </summary>
    public int leftTime;
    public effectSound()
    {
        leftTime = 3;
    }

	public void  Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	public void OnCollisionEnter( Collision collision)
	{
		// Stops counting at zero, so each object plays the effect at most leftTime times.
		if(leftTime <= 0)
			return;
		leftTime--;
		SoundManager.instance.playEffect(soundIndex);

	}
}
