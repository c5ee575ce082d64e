using UnityEngine;

[System.Serializable]
public class SlingLinkPoint : MonoBehaviour {
	public Transform m_movePoint;//移动中心
	public Transform m_ScaleY;//Y轴缩放
	public float m_factor;//比例系数

	public SlingLinkPoint(){
		m_factor = 0.245f;
	}

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		// Distance to m_movePoint, scaled by m_factor, sets the band's y stretch; 10 units gives
		// 2.45.
		var t = m_movePoint.transform.position.x-transform.position.x;
		var t2 = m_movePoint.transform.position.y-transform.position.y;
		var t3 = m_movePoint.transform.position.z;
		var v = new Vector3(t,t2,t3-transform.position.z);
		
		var t_m = Mathf.Sqrt(v.x*v.x+v.y*v.y+v.z*v.z);
		var t_m2 = t_m*m_factor;
		var v_sy = m_ScaleY.transform.localScale;
		v_sy.y = t_m2;
		m_ScaleY.transform.localScale = v_sy;
		
		// Turns the band to face the move point after resizing.
		transform.LookAt(m_movePoint);
		
	}
}
