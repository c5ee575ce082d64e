/*
 * Aims this object level at the bounce wall once: GunStraightPos is moved onto the wall, given
 * this object's height, then looked at, so the aim has no pitch.
 */
using UnityEngine;

[System.Serializable]
public class GunFrameInit : MonoBehaviour {

	public GunFrameInit(){
	}
	

	public virtual void Start () {
	
		GameObject t_final = null;
		t_final = GameObject.Find("bounceWall");
		GameObject t_straight = null;
		t_straight = GameObject.Find("GunStraightPos");
		
		t_straight.transform.position = t_final.transform.position;
			
		var t_finalY = transform.position.y;
		var t_middldeScaleY = new Vector3(t_straight.transform.position.x,t_finalY,t_straight.transform.position.z);
		t_straight.transform.position = t_middldeScaleY;
		
		transform.LookAt(t_straight.transform.position);
	}
	
	public virtual void Update () {
	
	}

}
