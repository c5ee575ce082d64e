/*
 * Groups hit points: resetAll re-enables each of them, and collidefeedback reports a given point
 * with this box's transform to GameStateControl.
 */
using UnityEngine;

[System.Serializable]
public class HitBox : MonoBehaviour {
	
	public HitPoint[] hitPoints;
	
	public HitBox(){
	}
	
	public virtual void Awake(){
	}

	public virtual void Start () {
	}
	
	public virtual void resetAll(){
		for(var i=0;i<hitPoints.Length;++i){
			var t_point = hitPoints[i];
			t_point.m_enable = true;
		}
	}

	public virtual void Update () {
	}

	public virtual void collidefeedback(HitPoint _Obj){
		GameStateControl.instance.HitTheBox(_Obj,transform);
		return;
	} 


}
