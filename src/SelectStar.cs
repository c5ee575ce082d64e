/*
 * Shows a rating of zero to three stars by switching on the left, middle and right star objects in
 * order from the left.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SelectStar : MonoBehaviour {


    public GameObject leftStar;
    public GameObject middleStar;
    public GameObject rightStar;

	// Use this for initialization
	public void  Start () {
	
	}
	
	// Update is called once per frame
	public void  Update () {
	
	}

    public void showStar(int _number)
    {
        // Each count turns on that many stars from the left; e.g. 2 shows left and middle with
        // right off. Zero, negatives and anything above 3 hide all three.
        switch (_number)
        {
          case 0:
            leftStar.SetActiveRecursively(false);
            middleStar.SetActiveRecursively(false);
            rightStar.SetActiveRecursively(false);
            break;
		  case 1:
            leftStar.SetActiveRecursively(true);
            middleStar.SetActiveRecursively(false);
            rightStar.SetActiveRecursively(false);
            break;
          case 2:
            leftStar.SetActiveRecursively(true);
            middleStar.SetActiveRecursively(true);
            rightStar.SetActiveRecursively(false);
            break;
          case 3:
            leftStar.SetActiveRecursively(true);
            middleStar.SetActiveRecursively(true);
            rightStar.SetActiveRecursively(true);
            break;
          default:
            leftStar.SetActiveRecursively(false);
            middleStar.SetActiveRecursively(false);
            rightStar.SetActiveRecursively(false);
            break;
        }
    }
}
