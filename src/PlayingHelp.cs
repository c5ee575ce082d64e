/*
 * In-game help overlay that starts hidden. show() stops time and starts listening; the next mouse
 * press anywhere calls hide(), which sets time back to scale 1 and hides the overlay again.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayingHelp : MonoBehaviour {

    public Collider mC1;
    public Collider mC2;
    public Collider mC3;

    private bool mListen;
	// Use this for initialization
	public void  Start () {
		gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	public void  Update () {

		if(!mListen)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			hide();
		}
	}
	
	public void show()
    {
        mListen = true;
        Time.timeScale = 0;
        gameObject.SetActiveRecursively(true);
    }
    public void hide()
    {
        mListen = false;
        Time.timeScale = 1;
        gameObject.SetActiveRecursively(false);
    }

}
