/*
 * Destroys its own GameObject once the time summed from Time.deltaTime exceeds m_maxTime, which
 * defaults to 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class ParticEndplay : MonoBehaviour
{
	float m_time;
	public float m_maxTime;
	
	public ParticEndplay ()
	{
		this.m_maxTime = 2;
	}
	
	public void Start ()
	{
		this.m_time = 0;
	}
	
	public void Update ()
	{
		this.m_time+=Time.deltaTime;
		if(this.m_time>m_maxTime)
		{
			Object.Destroy(this.gameObject);
		}
	}
}
