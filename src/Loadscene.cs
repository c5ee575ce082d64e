/*
 * Shows the splash picture for five seconds on first launch (mNowState -1, then set to 0) or the
 * normal picture otherwise, and loads the scene mNowState picks: 0 MainUI, 40 and above MiniGame
 * plus mNowState - 39, else playball.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loadscene : MonoBehaviour {

	public GameObject pellaRaPic;
	public GameObject normalPic;
	
	public virtual IEnumerator Start () {
		if(GlobalData.instance.mNowState == -1){
			pellaRaPic.SetActiveRecursively(true);
			GlobalData.instance.mNowState = 0;
			yield return new WaitForSeconds(5);
		}else
			normalPic.SetActiveRecursively(true);
		
		if(GlobalData.instance.mNowState == 0)
			Application.LoadLevel("MainUI");
		else if(GlobalData.instance.mNowState>=40)
			Application.LoadLevel("MiniGame"+(GlobalData.instance.mNowState+1-40));
		else
			Application.LoadLevel("playball");
	}
}
