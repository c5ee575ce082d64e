/*
 * Drives a slingshot. A queue of balls waits at preset slots; pressDown takes the next one and,
 * after a one-second intro animation, later presses hold it in the pouch while pressDownAndMove
 * aims and Update draws the pouch back. pressUp launches the ball with a force toward a target and
 * lets the pouch spring back with damping. The camera yaw eases toward its starting angle, or 2.2
 * degrees off it after a shot. setBalls has to run before the first press, since the queue is
 * built there.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SlingSpace : MonoBehaviour {

    /// <summary>
    /// 0 while the ball is held or pulled, 1 after pressUp releases it; Update picks its branch
    /// from this.
    /// </summary>
    private int m_out;
	public GameObject m_ballStartPos;
	public GameObject m_ballStraightTargetPos;
	public Transform iFireWork;
    public MyControlSling m_control;
    private GameObject m_ball;
    private GameObject m_game;
    public Transform m_slice;
    public Transform m_sliceSpace;
    private int m_isKey;

    private float m_angleX;
    private float m_angleY;
	private Vector3  m_targetPos;

    /// <summary>
    /// Clamp limits for pressDownAndMove input: x from m_l to m_r, y from m_d to m_t.
    /// </summary>
    private float m_l = -55;
    private float m_r = 55;
    private float m_t = 65;
    private float m_d = -60;
    private Camera m_camera;
    private float m_initY;
    /// <summary>
    /// Degrees taken off the starting camera yaw to get the target yaw after a release.
    /// </summary>
    private float m_EulerAngles = 2.2f;

    /// <summary>
    /// Set to 1 by the first press during the intro; only then does Update count m_beginTime.
    /// </summary>
    private int m_isStartAni;
    private BallAnimation m_ballAni;
    private float m_beginTime;

    /// <summary>
    /// Farthest local z the pouch is drawn back to while held.
    /// </summary>
    private float m_maxLaChang = 7;
    /// <summary>
    /// Per-frame spring gain and damping for the pouch's return after release, used in the m_out 1
    /// branch of Update.
    /// </summary>
    private double spring = 0.85f;
    private double friction = 0.85f;
    private double vy_sling;
    /// <summary>
    /// Balls not yet fired, in firing order; setNextBall removes from the front.
    /// </summary>
    private UnityScript.Lang.Array m_ballList;
	public Transform[] m_ballPos;
	
	/// <summary>
	/// True from the press that fetched a ball until pressUp, so repeated presses keep the same
	/// ball.
	/// </summary>
	private bool m_isShoot;
    // Use this for initialization
    public void  Start () {
    
		m_out = 0;
		m_game = GameObject.Find("Game");
        m_targetPos=new Vector3();
        m_camera=Camera.mainCamera;
        m_initY=m_camera.transform.localEulerAngles.y;

        // Each new ball begins in its intro phase; aiming and release are ignored until Update
        // clears this.
        m_isAnimation = 1;
		m_isStartAni = 0;
        m_beginTime = 0;
    }
    public void setBalls(GameObject[] _balls)
    {
        m_ballList = new UnityScript.Lang.Array();
        for (int i = 0;i < _balls.Length;i++)
        {
                GameObject obj = _balls[i];
                m_ballList.Add(obj);

            // m_ballPos needs at least as many slots as there are balls, slot i holding ball i.
            obj.transform.position = m_ballPos[i].transform.position;
            obj.rigidbody.Sleep();
        }
    }
    public void setNextBall()
    {
        if(m_ballList.Count > 0)
        {
            // Shift takes the first waiting ball; with an empty queue the current ball and its
            // state are left as they are.
            m_ball = ((GameObject)m_ballList.Shift());
            m_ballAni = (BallAnimation)m_ball.GetComponentInChildren(typeof(BallAnimation));
			m_isStartAni = 0;
            m_isAnimation = 1;
            m_beginTime = 0;
            m_ball.rigidbody.active = true;
            m_ball.rigidbody.Sleep();

            m_ball.transform.parent = m_game.transform;
            m_ball.transform.rotation = m_game.transform.rotation;
            m_ballAni.changeTheAnimation(1);
        }
    }
    public void reStart()
    {
        m_isAnimation = 1;
		m_isStartAni = 0;
        m_beginTime = 0;
        m_out = 0;
        m_slice.transform.localPosition = new Vector3(m_slice.transform.localPosition.x,m_slice.transform.localPosition.y,0);
		m_isShoot = false;
    }
    /// <summary>
    /// Nonzero while the current ball's intro runs; pressUp and pressDownAndMove do nothing until
    /// Update sets it to 0.
    /// </summary>
    public int m_isAnimation;
    // Update is called once per frame
    public void Update () {
        Camera camera = Camera.mainCamera;
        Vector3 moveTo = new Vector3();
        float y = new float();
        Vector3 e = new Vector3();
        float a = 2;
        if (m_isAnimation != 0)
        {
			if (m_isStartAni > 0)
            {
                m_beginTime += Time.deltaTime;
                // After one second, the waiting balls, which no longer include the current one, go
                // back to slots 0 upward, so each moves up a slot, with physics off; the ball is
                // then ready.
                if (m_beginTime > 1)
                {
                    for (int i = 0;i < m_ballList.Count;i++)
                    {
                        ((GameObject)m_ballList[i]).transform.position = m_ballPos[i].transform.position;
                        ((GameObject)m_ballList[i]).rigidbody.active = false;
                        ((GameObject)m_ballList[i]).rigidbody.Sleep();
                    }
                    m_isAnimation = 0;
                    m_ballAni.changeTheAnimation(3);
                }
            }
        }
        else
        {
            if (m_out == 0)
            {
                m_ball.transform.parent = m_slice.transform;
                m_ball.transform.position = m_ballStartPos.transform.position;
                // Pinned to the start point every frame, 1.5 units back along the pouch's local z.
                m_ball.transform.localPosition = new Vector3(m_ball.transform.localPosition.x,m_ball.transform.localPosition.y,m_ball.transform.localPosition.z - 1.5f);
                m_ball.transform.rotation = transform.rotation;


                // Turns by the gap to the start yaw times 2 per second, so the camera eases back;
                // e.g. a 10-degree gap turns about 0.33 degrees in a 60 fps frame.
                y = (m_initY-m_camera.transform.localEulerAngles.y)*Time.deltaTime * a;
                e = new Vector3();
                e.y = y;
                m_camera.transform.Rotate(e);
                // Draws the pouch back at 25 units per second until m_maxLaChang; from 0, a z of 7
                // is reached in 0.28 s.
                m_slice.transform.localPosition = new Vector3(m_slice.transform.localPosition.x, m_slice.transform.localPosition.y, m_slice.transform.localPosition.z + 25 * Time.deltaTime);
                if (m_slice.transform.localPosition.z > m_maxLaChang )
                {
                    m_slice.transform.localPosition = new Vector3(m_slice.transform.localPosition.x,m_slice.transform.localPosition.y,m_maxLaChang);
                }
            }
            else if (m_out == 1)
            {
                y = (m_initY - m_EulerAngles - m_camera.transform.localEulerAngles.y)*Time.deltaTime*a;

                e = new Vector3();
                e.y=y;
                m_camera.transform.Rotate(e);
                // Damped spring toward z = 0, stepped once per frame without deltaTime: from z 7
                // at rest, vy becomes -5.95, then -5.06 after friction, putting z near 1.94; it
                // then overshoots past zero and settles.
                vy_sling = vy_sling + (-m_slice.transform.localPosition.z)*spring;
                vy_sling = vy_sling*friction;
                double z = m_slice.transform.localPosition.z + vy_sling;
                m_slice.transform.localPosition = new Vector3(m_slice.transform.localPosition.x, m_slice.transform.localPosition.y, (float)z);
            }
        }
    }

    public void pressDown()
    {
		if(!m_isShoot){
			setNextBall();
			m_isShoot = true;
		}
		
        // Every press puts the sling back in its holding state.
        m_out=0;
        if (m_isAnimation != 0)
        {
			// Only the first press in the intro plays animation 2 and starts the one-second timer;
			// that press does nothing more.
			if(m_isStartAni == 0)
                m_ballAni.changeTheAnimation(2);
			m_isStartAni = 1;
            return;
        }

        m_isKey=1;
        // Parented to the pouch so it follows the draw; velocity and gravity are cleared so it
        // stays put while held.
        m_ball.transform.parent=m_slice.transform;
		m_ball.transform.localRotation = Quaternion.identity;
        m_ball.rigidbody.velocity = new Vector3(0,0,0);
        m_ball.rigidbody.useGravity = false;
        m_ball.transform.position = m_ballStartPos.transform.position;
        m_slice.transform.localPosition = new Vector3(m_slice.transform.localPosition.x,m_slice.transform.localPosition.y,0);
    }
    public void pressUp()
    {
        if (m_isAnimation != 0)
            return;
        m_ball.transform.parent=m_game.transform;
        Vector3 targetWordPos = m_ballStraightTargetPos.transform.position;
        // Force is the vector from the pouch to the target times 2500, so it grows with the
        // pouch's distance from the target.
        Vector3 dif = targetWordPos - m_slice.transform.position;
        float d = 2500;
        m_ball.rigidbody.AddForce(new Vector3(dif.x*d,dif.y*d,dif.z*d));
		m_targetPos.x=(m_ballStraightTargetPos.transform.position.x-m_ball.transform.position.x);
		m_targetPos.y=(m_ballStraightTargetPos.transform.position.y-m_ball.transform.position.y);
		m_targetPos.z=(m_ballStraightTargetPos.transform.position.z-m_ball.transform.position.z);
        m_isKey=0;
        m_ball.rigidbody.useGravity = true;
        m_out = 1;
        // Clearing the flag makes the next pressDown fetch a new ball.
        m_isShoot = false;
    }

	public void pressDownAndMove(float _x,float _y){
		
		if (m_isAnimation != 0)
			return;

		float angle_x=_x;
		float angle_y=_y;

		// Input is clamped, then a quarter of it becomes rotation: x of 100 clamps to 55 and yaws
		// -13.75 degrees, y of -80 clamps to -60 and pitches 15 degrees.
		if(angle_x<m_l)
		{
			angle_x=m_l;
		}
		else if(angle_x>m_r)
		{
			angle_x=m_r;
		}
		
		if(angle_y < m_d)
		{
			angle_y = m_d;
		}
		else if(angle_y>m_t)
		{
			angle_y=m_t;
		}
		
		float t=0.25f;

		m_sliceSpace.localRotation=Quaternion.Euler(-angle_y*t,-angle_x*t,0);
	}
}
