/*
 * An on-screen joystick. This object's GUITexture is the knob and m_buttomObj marks the base. A
 * press within m_maxMove pixels of the base starts a drag. The knob then follows the pointer but
 * is held to a circle of that radius around the base, and its offset from the base is sent to
 * GunSpace every frame through pressDownAndMove. Releasing the press puts the knob back on the
 * base and calls pressUp. Input is ignored while GameVO reports a pause or MiniGameControl turns
 * control off.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class MiniControl : MonoBehaviour
{

    public GameObject m_buttomObj;

    public float m_maxMove = 100;

    public GameObject m_gunObject;
    
    private GunSpace m_sGunSpace;
    
    private float widthInv;
    
    private float heightInv;
    
    private float nowX;
    
    private float nowY;
    
    private float startX;
    
    private float startY;
    
    private int m_isKeyDown;
    
    private GUITexture _frontRoll;
    
    public GUITexture backRoll;
    
    public virtual void Start()
    {
        // On a 480x320 screen the knob and base graphics are made smaller and the drag radius
        // drops to 50 pixels.
        if (((Screen.width == 480) && (Screen.height == 320)))
        {
            this._frontRoll = (GUITexture)this.GetComponent("GUITexture");
            this._frontRoll.pixelInset = new Rect(-27.5f, -27.5f, 55f, 55f);
            this.backRoll.pixelInset = new Rect(-64f, -64f, 128.5f, 128.5f);
            this.m_maxMove = 50f;
        }
        // Reciprocals convert pixels to the 0..1 viewport range used for positioning; on a
        // 480-wide screen, x 240 becomes 0.5.
        this.widthInv = 1f / Screen.width;
        this.heightInv = 1f / Screen.height;
        // The base's position is read as a viewport fraction and scaled to pixels; x 0.1 on a
        // 480-wide screen gives a base at 48.
        this.startX = this.m_buttomObj.transform.position.x * Screen.width;
        this.startY = this.m_buttomObj.transform.position.y * Screen.height;
        this.setXY(this.startX, this.startY);
        this.m_isKeyDown = 0;
        this.m_sGunSpace = (GunSpace)this.m_gunObject.GetComponent("GunSpace");
    }

	
    /// <summary>
    /// Stores the knob's pixel position and places this object at the matching viewport fraction,
    /// with z set to 0.
    /// </summary>
    private  void setXY(float _x, float _y)
    {
        this.nowX = _x;
        this.nowY = _y;
        this.transform.position = new Vector3(_x * this.widthInv, _y * this.heightInv);
    }

	
    public virtual void Update()
    {
        // Returns before any input is read, so presses made during a pause are not seen.
        if ((GameVO.instance.IsPause == 1))
        {
            return;
        }
        if (!MiniGameControl.instance.m_CanControl)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            float _distance = Mathf.Sqrt(((this.startX - Input.mousePosition.x) * (this.startX - Input.mousePosition.x)) + ((this.startY - Input.mousePosition.y) * (this.startY - Input.mousePosition.y)));
            // A press counts only if it lands within the radius; a press farther from the base is
            // ignored.
            if (!((_distance > this.m_maxMove)))
            {
                this.setXY(Input.mousePosition.x, Input.mousePosition.y);
                // The gun receives the press first, then the knob's starting offset.
                this.m_sGunSpace.pressDown();
                this.m_sGunSpace.pressDownAndMove(this.nowX - this.startX, this.nowY - this.startY);
                this.m_isKeyDown = 1;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A release only acts if a drag was started here, so releases elsewhere on screen
            // leave the gun alone.
            if ((this.m_isKeyDown == 1))
            {
                this.setXY(this.startX, this.startY);
                this.m_isKeyDown = 0;
                this.m_sGunSpace.pressUp();
            }
        }
        // Also runs in the same frame as the press, so the offset is sent twice on that frame.
        if (((this.m_isKeyDown != 0) && (this.m_isKeyDown == 1)))
        {
            float _distanceSqr = ((this.startX - Input.mousePosition.x) * (this.startX - Input.mousePosition.x)) + ((this.startY - Input.mousePosition.y) * (this.startY - Input.mousePosition.y));
            // Outside the radius, the knob is placed where the line from the base to the pointer
            // crosses the circle. With radius 100 and the pointer at (+300, +400), the slope is
            // 4/3, offsetX is sqrt(10000 / (1 + 16/9)) = 60, offsetY is sqrt(10000 - 3600) = 80,
            // and the knob sits at (+60, +80).
            if ((_distanceSqr >= (this.m_maxMove * this.m_maxMove)))
            {
                float _maxSqr = this.m_maxMove * this.m_maxMove;
                float _dx = Input.mousePosition.x - this.startX;
                float _dy = Input.mousePosition.y - this.startY;
                int _signX = (_dx < 0) ? -1 : 1;
                int _signY = (_dy < 0) ? -1 : 1;
                // If the pointer is straight above or below the base, dx is 0 and the slope is
                // infinite. offsetX then becomes 0 and offsetY the full radius, so the knob still
                // lands on the circle.
                float _slope = _dy / _dx;
                float _offsetX = Mathf.Sqrt(_maxSqr / (1 + (_slope * _slope)));
                float _offsetY = Mathf.Sqrt(_maxSqr - (_offsetX * _offsetX));
                this.setXY((_signX * _offsetX) + this.startX, (_signY * _offsetY) + this.startY);
            }
            else
            {
                this.setXY(Input.mousePosition.x, Input.mousePosition.y);
            }
            // The offset is in pixels from the base, and its length never exceeds m_maxMove.
            this.m_sGunSpace.pressDownAndMove(this.nowX - this.startX, this.nowY - this.startY);
        }
    }

 

    public virtual void Main()
    {
    }
}
