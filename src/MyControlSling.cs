/*
 * Works the same way as the gun joystick, converting mouse or touch drags near the m_buttomObj
 * rest point into pixel offsets for SlingSpace. A press starts a drag, the knob is clamped to
 * m_maxMove pixels while held, and release resets it and calls pressUp. Here every knob move is
 * skipped while the sling reports an animation in progress.
 */
using UnityEngine;

[System.Serializable]
public class MyControlSling : MonoBehaviour
{
	public GameObject m_buttomObj;
	public float m_maxMove;
	public SlingSpace m_sSling;
	
	
	float widthInv,heightInv;
	float nowX,nowY;
	float startX,startY;
	int m_isKeyDown;
	
	public MyControlSling ()
	{
		this.m_maxMove = 100;
	}
	
	public void Start ()
	{
		widthInv = 1f / Screen.width;
		heightInv = 1f / Screen.height;
		startX = m_buttomObj.transform.position.x * Screen.width;
		startY = m_buttomObj.transform.position.y * Screen.height;
		this.setXY (startX, startY);
		m_isKeyDown = 0;
	}
	
	void setXY (float _x, float _y)
	{
		// While m_isAnimation is positive, nowX and nowY keep their last values, so offsets sent
		// to the sling stay unchanged. A release during the animation leaves the knob where it
		// was.
		if (m_sSling.m_isAnimation > 0) {
			return;
		}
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
			if (_disI <= m_maxMove) {
				this.setXY (Input.mousePosition.x, Input.mousePosition.y);
				m_sSling.pressDown ();
				m_sSling.pressDownAndMove (nowX - startX, nowY - startY);
				m_isKeyDown = 1;
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			if (m_isKeyDown == 1) {
				this.setXY (startX, startY);
				m_isKeyDown = 0;
				m_sSling.pressUp ();
			}
		}
		
		if (m_isKeyDown != 0) {
			if (m_isKeyDown == 1) {
				float _disI = (startX - Input.mousePosition.x) * (startX - Input.mousePosition.x) + (startY - Input.mousePosition.y) * (startY - Input.mousePosition.y);
				// Comparing squared distances avoids a square root; the clamp then places the knob
				// on the circle along the pointer's direction.
				if (_disI >= m_maxMove * m_maxMove) {
					float _aa = m_maxMove * m_maxMove;
					float _dx = Input.mousePosition.x - startX;
					float _dy = Input.mousePosition.y - startY;
					int _signx = _dx < 0 ? -1 : 1;
					int _signy = _dy < 0 ? -1 : 1;
					float _inv = _dy / _dx;

					float _newValue = Mathf.Sqrt (_aa / (1 + _inv * _inv));
					float _newY = Mathf.Sqrt (_aa - _newValue * _newValue);
					this.setXY (_signx * _newValue + startX, _signy * _newY + startY);
				} else {
					this.setXY (Input.mousePosition.x, Input.mousePosition.y);
				}
				m_sSling.pressDownAndMove (nowX - startX, nowY - startY);
			}
		}
	}
}
