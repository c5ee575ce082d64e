/*
 * Scores a target: Start sets the score from type and hides the marker, and each trigger entry
 * while enabled shows it, reports the hit, frees any boss slot and counts down m_leftTime.
 */
using UnityEngine;

[System.Serializable]
public class HitPoint : MonoBehaviour {
	
	public int type;
	public int id;
	
	public int score = 100;
	public bool m_enable;//这个点是否有效
	public int m_leftTime = 1;
	public GameObject mShowObj;
	public BossPosID mBossPos;
	
	public HitPoint(){
		
	}

	public virtual void Start () {
		m_enable = true;
		var t_type = type;
		// Types 1, 2 and 3 give 100, 300 and 500; other types keep the inspector value.
		if(t_type==1)
			score = 100;
		else if(t_type==2)
			score = 300;
		else if(t_type==3)
			score = 500;
			
		if(mShowObj)
			mShowObj.renderer.enabled = false;
	}

	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter(Collider other){
		if(!m_enable)
			return;
			
		if(mShowObj)
			mShowObj.renderer.enabled = true;
		GameStateControl.instance.HitTheBox(this,transform);		
		m_leftTime -=1;
		if(mBossPos!=null)
			mBossPos.mBossManager.removePos(mBossPos.mID);
			
		// With the default of one the first hit disables the point; the hit is reported before the
		// count drops.
		if(m_leftTime<=0){
			m_enable = false;
			this.BroadcastMessage("collidefeedback");
		}
	}
	
	public virtual void collidefeedback(){
		
	}
	
}
