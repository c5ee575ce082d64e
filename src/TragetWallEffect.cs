/*
 * Shows a Mark for 1.5 seconds at the point where something hits this wall, but only while a
 * shared counter on the sling is above zero; each hit that shows the mark uses up one from that
 * counter.
 */
using UnityEngine;

[System.Serializable]
public class TragetWallEffect : MonoBehaviour {

    public GameObject   Mark;

    float  mTime;
    private bool mIsShow;

	// Use this for initialization
	public void Start () 
    {
        Mark.SetActiveRecursively (false);
        mIsShow = false;
	}
    public void  Update () 
    {
        // The timer runs only while the mark is shown, and each new hit resets it to restart the
        // 1.5 second wait.
        if (mIsShow) {

            mTime += Time.deltaTime;

            if (mTime >= 1.5f) {
                Mark.SetActiveRecursively (false);
                mIsShow = false;
            } 
        }
	}

    public void OnCollisionEnter(Collision collision) {

        if (GameStateControl.instance.m_Sling.mEffectWallEnable <= 0) return ;
        ContactPoint contact = collision.contacts[0];
        // Parenting comes first, so the local scale and rotation set below are relative to this
        // wall; the mark then sits 0.3 further along z than the contact point.
        Mark.transform.parent = this.transform;

        Mark.transform.position = contact.point;
        Vector3 pos = Mark.transform.position;
        pos.z    =  pos.z + 0.3f;
        Mark.transform.position = pos;
        Mark.transform.localScale = Mark.transform.localScale.normalized;
        Quaternion rot = Mark.transform.localRotation;
        rot.x = 0;
        rot.y = 0;
        rot.z = 0;  
        Mark.transform.localRotation = rot;
        Mark.SetActiveRecursively(true);
        GameStateControl.instance.m_Sling.mEffectWallEnable--;
        mIsShow = true;
        mTime   = 0;
    }

}
