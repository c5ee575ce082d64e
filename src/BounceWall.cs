/*
 * Finds the object named "Ball" at start and logs a message whenever something collides with this
 * object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class BounceWall : MonoBehaviour
{

    public GameObject m_ball;

    public virtual void Start()
    {
        this.m_ball = GameObject.Find("Ball");
    }

	
    public virtual void Update()
    {
    }

	
    public virtual void OnCollisionEnter( UnityEngine.Collision collision  )
    {
        Debug.Log("in");
    }

 

    public virtual void Main()
    {
    }
}
