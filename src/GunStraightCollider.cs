/*
 * Finds the GunSpace on the same object in Awake and logs it; collisions are received but do
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class GunStraightCollider : MonoBehaviour {
	
	public GunSpace m_sGunSpace;
	
	public GunStraightCollider(){
	}

	public virtual void Start () {
		
	}
	
	public virtual void Awake () {
		m_sGunSpace = GetComponent("GunSpace") as GunSpace;
		Debug.Log(m_sGunSpace);
	}

	public virtual void Update () {

	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
	}
	

}
