/*
 * Runs the sling. It queues balls, loads one at a time to the start position, lets input aim the
 * gun, fires at the straight target and steers the camera. reStart must run before addBall, since
 * it creates the two parallel queues that addBall and setNextBall use. A shot runs pressDown,
 * which takes the next ball and starts its load move, a later pressDown to grip it,
 * pressDownAndMove to aim and pressUp to fire, while Update reads m_isAnimation and m_out to pick
 * the phase.
 */
using UnityEngine;

[System.Serializable]
public class GunSpace : MonoBehaviour {

	/// <summary>
	/// 0 while the ball is held, 1 from firing until it comes within about 3.16 units of the
	/// target, 2 after that.
	/// </summary>
	public int m_out = 0;
	public GameObject m_ballStartPos;//球一开始的位置
	public GameObject m_ballStraightTargetPos;//直射目的地
	private int m_isKey;//是否控制
	private float m_angleX;//角度X
	private float m_angleY;//角度Y
	private Vector3 m_targetPos;//目的地
	public Transform iFireWork;
	private GameObject m_ball;
	private GameObject m_game;
	/// <summary>
	/// Aim limits in input units for left, right, top and bottom, halved on a 480x320 screen.
	/// </summary>
	public float m_l = -40;
	public float m_r = 25;
	public float m_t = 80;
	public float m_d = -45;
	
	private float gunMovePro;
	public bool mIsMiniGame;
	
	private Camera m_camera;
	private float m_initY;
	/// <summary>
	/// Extra camera yaw in degrees while aiming and in flight; setDltAngles makes it 2 or -2.
	/// </summary>
	private float m_EulerAngles =2;
	private int m_isAnimation;
	private int m_isStartAni =0;
	private BallAnimation m_ballAni;
	private float m_beginTime;
	
	private UnityScript.Lang.Array mBallList;
	private UnityScript.Lang.Array mBallScoreList;
	private int mNowBallType;
	public Transform[] m_ballPos;
	
	private int m_leftBalls =0;
	private bool m_isShoot;
	
	private Vector3 m_tempPos;
	
	public bool mEffectEnable;
	public int mEffectWallEnable = 0;
	
	float m_distance = 3;
	
	
	public GunSpace(){
	}

	public virtual void Start () {
		m_out =0;
		m_game = GameObject.Find("Game");
		m_targetPos = new Vector3();
		m_camera = Camera.mainCamera;
		m_initY = m_camera.transform.localEulerAngles.y;
		m_isAnimation = 1;
		m_isStartAni = 0;
		m_beginTime = 0;
		m_tempPos = new Vector3();
		
		mEffectEnable = true;
		mEffectWallEnable = 0;
		
		// Halving the limits and doubling the factor keeps the largest rotation: 25 x 0.3 and 12.5
		// x 0.6 both give 7.5 degrees, over half the input range.
		if(Screen.width==480&&Screen.height==320)
		{
			gunMovePro = 0.6f;
			m_l *= 0.5f;
			m_r *= 0.5f;
			m_t *= 0.5f;
			m_d *= 0.5f;
		}else
		{
			gunMovePro = 0.3f;
		}
		
	}
	
	/// <summary>
	/// Ball and type enter separate queues at the same index and setNextBall removes them together.
	/// </summary>
	public virtual void addBall(GameObject _balls,int _type){
		m_leftBalls += 1;
		mBallList.push(_balls);
		mBallScoreList.push(_type);
	}
	
	public virtual void setHight(GameObject _balls){
		var t_s = _balls.transform.localScale.x;
		// Scale 0.8 keeps its height; smaller balls drop and larger ones rise by 2.62 per unit of
		// difference, so scale 0.5 moves down 0.786.
		var t_h = _balls.transform.position.y + -2.62f*(0.8f - t_s);
		var t_pos = _balls.transform.position;
		t_pos.y = t_h;
		_balls.transform.position = t_pos;
	}
	
	public virtual void resetBallPos(){
		// Lays the queue out from m_ballPos[0] in rows of three: index i shifts (i%3)*3 along z
		// and -(i/3)*4 along x, so index 4 sits 3 along z and 4 back on x.
		for(var i=0;i<mBallList.length;++i){
			var t = m_ballPos[0];
			var v = t.position;
			v.z += i%3*m_distance;
			v.x += -(i/3)*(m_distance+1);
			var t_ball = mBallList[i] as GameObject;
			t_ball.transform.position = v;
				
			t_ball.rigidbody.Sleep();
			setHight(t_ball);
		}
	}
	
	/// <summary>
	/// Does nothing on an empty queue; otherwise puts the front ball under Game at rest and stores
	/// the offset Update covers in the load move.
	/// </summary>
	public virtual void setNextBall(){
		if(m_leftBalls>0){
			m_ball = mBallList.shift() as GameObject;
			mNowBallType = (int)mBallScoreList.shift();
			m_leftBalls -= 1;
			
			m_ballAni = m_ball.GetComponentInChildren(typeof(BallAnimation)) as BallAnimation;
			m_isStartAni = 0;
			m_isAnimation = 1;
			m_beginTime = 0;
			
			m_ball.rigidbody.active = true;
			m_ball.transform.parent = m_game.transform;
			m_ball.transform.rotation = m_game.transform.rotation;
			m_ball.rigidbody.Sleep();
			
			m_ballAni.changeTheAnimation(1);
			
			m_tempPos = m_ballStartPos.transform.position - m_ball.transform.position;

		}
	}
	
	public virtual void reStart(){
		m_isAnimation =1;
		m_isStartAni = 0;
		m_beginTime = 0;
		m_out =0;
		m_isShoot = false;
		
		m_leftBalls = 0;
		mBallList = new UnityScript.Lang.Array();
		mBallScoreList = new UnityScript.Lang.Array();
		// -1 means no ball taken yet; getScore returns it until setNextBall runs.
		mNowBallType = -1;
		
	}
	
	public virtual int getLeftBalls(){
		return m_leftBalls;
	}
	
	public virtual int getScore(){
		return mNowBallType;
	}
	
	public virtual void Update () {
		var t_cam = Camera.mainCamera;
		Vector3 v, v2;
		var d=0.0f;
		var v_mvoe = new Vector3();
		
		var t_rotSpeed = 2.0f;
		
		if(m_isAnimation !=0 )
		{
			if(m_isStartAni > 0){
				m_beginTime += Time.deltaTime;
				
				// Stepping by the offset times deltaTime over 0.6 covers the whole offset in 0.6
				// seconds, after which the waiting balls are laid out again.
				m_ball.transform.position += m_tempPos*Time.deltaTime/0.6f;
				
				m_ball.rigidbody.useGravity = false;
				if(m_beginTime>0.6f){
					resetBallPos();
					m_isAnimation = 0;
					m_ballAni.changeTheAnimation(3);
					SoundManager.instance.playEffect(4);
				}
			}
		}
		else 
		{
			if(m_out==0)
			{
				m_ball.transform.position = m_ballStartPos.transform.position;
				m_ball.transform.rotation = transform.rotation;
				// Turns by a deltaTime-scaled share of the remaining yaw gap, so the camera eases
				// toward m_initY plus the offset.
				d = (m_initY+m_EulerAngles - m_camera.transform.localEulerAngles.y)*Time.deltaTime*t_rotSpeed;
				
				v = new Vector3();
				v.y = d;
				m_camera.transform.Rotate(v);
			}
			else if(m_out ==1)
			{
			    transform.Rotate((Vector3.up*Time.deltaTime),Space.World);
			
				var t_delta = m_ball.transform.position - m_ballStraightTargetPos.transform.position;
				// Squared distance: below 10 means nearer than about 3.16 units, which ends the
				// flight phase.
				var t_dist = t_delta.x*t_delta.x + t_delta.y*t_delta.y + t_delta.z*t_delta.z;
			
				m_ball.rigidbody.useGravity = false;
				
				d = (m_initY+m_EulerAngles - m_camera.transform.localEulerAngles.y)*Time.deltaTime*t_rotSpeed;
				v2 = new Vector3();
				v2.y = d;
				m_camera.transform.Rotate(v2);
				
				if( t_dist<10 )
				{
					
					m_out = 2;
					m_ball.transform.parent = m_game.transform;
					m_ball.rigidbody.active = true;
					
				}
				
			}else
			{
				// Eases back to the starting yaw without the offset.
				d = (m_initY - m_camera.transform.localEulerAngles.y)*Time.deltaTime*t_rotSpeed;
				v2 = new Vector3();
				v2.y = d;
				
				m_camera.transform.Rotate(v2);
				
			}
		}
	}
	
	/// <summary>
	/// Ignored with no balls left. While the load move is pending a press starts it; after it ends
	/// a press grips the ball at the start under the gun with zero velocity.
	/// </summary>
	public virtual void pressDown(){
		
		if(m_leftBalls<=0)
			return;
		
		if(!m_isShoot)
		{
			setNextBall();
			m_isShoot = true;
		}
		
		m_ball.rigidbody.useGravity = false;
		
		m_out = 0;
		
		if(m_isAnimation != 0)
		{
			if(m_isStartAni ==0)
				m_ballAni.changeTheAnimation(2);
			
			 SoundManager.instance.playEffect(3); 
			 m_isStartAni = 1;
		
		}else
		{
			m_isKey = 1;
			
			m_ball.transform.parent = transform;
			m_ball.transform.localRotation = Quaternion.identity;
			m_ball.rigidbody.velocity = new Vector3(0,0,0);
			m_ball.rigidbody.useGravity = false;
			m_ball.transform.position = m_ballStartPos.transform.position;
		}
		
	}
	
	/// <summary>
	/// Ignored during the load move; with no balls left the controller's BallEmpty coroutine starts
	/// and the ball is still launched.
	/// </summary>
	public virtual void pressUp(){
		if( m_isAnimation!=0 )
			return;
		
		if(m_leftBalls<=0)
			 if(mIsMiniGame)
			 	MiniGameControl.instance.StartCoroutine(MiniGameControl.instance.BallEmpty());
			 else
			 	GameStateControl.instance.StartCoroutine(GameStateControl.instance.BallEmpty());
		
		m_ball.transform.parent = m_game.transform;
		
		var t_targetPos = m_ballStraightTargetPos.transform.position;
		var t_moveV3 = t_targetPos - m_ball.transform.position;
		var t_speed = 1000;
		// Force grows with distance to the target: an offset of (0, 0, 2) gives (0, 0, 2000).
		m_ball.rigidbody.AddForce(new Vector3(t_moveV3.x*t_speed,t_moveV3.y*t_speed,t_moveV3.z*t_speed));
		
		m_targetPos.x = m_ballStraightTargetPos.transform.position.x - m_ball.transform.position.x;
		m_targetPos.y = m_ballStraightTargetPos.transform.position.y - m_ball.transform.position.y;
		m_targetPos.z = m_ballStraightTargetPos.transform.position.z - m_ball.transform.position.z;
		m_isKey = 0;
		m_out = 1;
		m_ball.rigidbody.useGravity = false;
		m_isShoot = false;

		
        //爆炸效果
        Instantiate(iFireWork,m_ballStartPos.transform.position, Quaternion.identity);
		SoundManager.instance.playEffect(5);
		
		mEffectEnable = true;
		mEffectWallEnable++;
	}

	/// <summary>
	/// Clamps _x to yaw limits and _y to pitch limits, then scales by gunMovePro: _x = 100 clamps
	/// to 25 and turns the gun 7.5 degrees.
	/// </summary>
	public virtual void pressDownAndMove(float _x,float _y){
		
		if( m_isAnimation!=0 )
			return;
			
		var _angleX = _x;
		var _angleY = _y;
		
		if(_angleX<m_l)
			_angleX = m_l;
		else if(_angleX>m_r)
			_angleX = m_r;
		
		if(_angleY<m_d)
			_angleY = m_d;
		else if(_angleY>m_t)
			_angleY = m_t;

		transform.localRotation = Quaternion.Euler(_angleY*gunMovePro,_angleX*gunMovePro,0);
		
	}
	
	public virtual void setDltAngles(bool _right){
		if(_right)
			m_EulerAngles = 2;
		else
			m_EulerAngles = -2;
		
	}

}
