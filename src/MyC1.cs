/*
 * Drives an on-screen joystick knob from the mouse or primary touch, working in screen pixels and
 * writing the knob's position back as viewport fractions. The rest point is taken from m_buttomObj
 * in Start. A press within m_maxMove pixels of it starts a drag that calls pressDown and then
 * pressDownAndMove with the pixel offset on GunSpace. The knob then follows the pointer each
 * frame, clamped to that radius, until release snaps it back and calls pressUp. Input is ignored
 * entirely while paused or when control is disabled.
 */
using UnityEngine;

[System.Serializable]
public class MyC1 : MonoBehaviour
{
	public GameObject m_buttomObj;
	public float m_maxMove;
	public GameObject m_gunObject;
	GunSpace m_sGunSpace;
	
	float widthInv,heightInv;
	float nowX,nowY;
	float startX,startY;
	/// <summary>
	/// Set to 1 only by a press that began inside the radius, and reset on release.
	/// </summary>
	int m_isKeyDown;
	
	GUITexture _frontRoll;
	public GUITexture backRoll;
	
	public MyC1 ()
	{
		this.m_maxMove = 100;
	}
	
	public void Start ()
	{
		// On a 480x320 screen both textures are shrunk and the drag radius is halved to 50 pixels.
		if (Screen.width == 480 && Screen.height == 320) {
			_frontRoll = (GUITexture)this.GetComponent ("GUITexture");
			_frontRoll.pixelInset = new Rect (-27.5f, -27.5f, 55, 55);
			backRoll.pixelInset = new Rect (-64, -64, 128.5f, 128.5f);
			m_maxMove = 50;
		}
		widthInv = 1f / Screen.width;
		heightInv = 1f / Screen.height;
		// The rest point comes from a viewport-space position, scaled to pixels so it can be
		// compared with Input.mousePosition.
		startX = m_buttomObj.transform.position.x * Screen.width;
		startY = m_buttomObj.transform.position.y * Screen.height;
		this.setXY (startX, startY);
		m_isKeyDown = 0;
		m_sGunSpace = (GunSpace)m_gunObject.GetComponent ("GunSpace");
	}
	
	void setXY (float _x, float _y)
	{
		nowX = _x;
		nowY = _y;
		this.transform.position = new Vector3 (_x * widthInv, _y * heightInv);
	}

	public void Update ()
	{
		if (GameVO.instance.IsPause == 1) {
			return;
		}
		
		if (!GameStateControl.instance.m_CanControl) {
			return;
		}
		
		if (Input.GetMouseButtonDown(0)) {
			float _disI = Mathf.Sqrt ((startX - Input.mousePosition.x) * (startX - Input.mousePosition.x) + (startY - Input.mousePosition.y) * (startY - Input.mousePosition.y));
			// Presses outside the radius never set m_isKeyDown, so their release is ignored too.
			if (_disI <= m_maxMove) {
				this.setXY (Input.mousePosition.x, Input.mousePosition.y);
				m_sGunSpace.pressDown ();
				m_sGunSpace.pressDownAndMove (nowX - startX, nowY - startY);
				m_isKeyDown = 1;
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			if (m_isKeyDown == 1) {
				this.setXY (startX, startY);
				m_isKeyDown = 0;
				m_sGunSpace.pressUp ();
			}
		}
		
		if (m_isKeyDown != 0) {
			if (m_isKeyDown == 1) {
				float _disI = (startX - Input.mousePosition.x) * (startX - Input.mousePosition.x) + (startY - Input.mousePosition.y) * (startY - Input.mousePosition.y);
				if (_disI >= m_maxMove * m_maxMove) {
					float _aa = m_maxMove * m_maxMove;
					float _dx = Input.mousePosition.x - startX;
					float _dy = Input.mousePosition.y - startY;
					int _signx = _dx < 0 ? -1 : 1;
					int _signy = _dy < 0 ? -1 : 1;
					float _inv = _dy / _dx;

					// Scales the offset onto the circle: with radius 100, dx 300 and dy 400, _inv
					// is 4/3, giving 60 and then 80; the signs restore the quadrant.
					float _newValue = Mathf.Sqrt (_aa / (1 + _inv * _inv));
					float _newY = Mathf.Sqrt (_aa - _newValue * _newValue);
					this.setXY (_signx * _newValue + startX, _signy * _newY + startY);
				} else {
					this.setXY (Input.mousePosition.x, Input.mousePosition.y);
				}
				m_sGunSpace.pressDownAndMove (nowX - startX, nowY - startY);
			}
		}
	}
}
