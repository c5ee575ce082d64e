/*
 * A wall that leaves a hit effect when a ball strikes it. It acts only while the gun's
 * mEffectEnable flag is set and this wall's mSelfID equals mNowID. The effect spot is the nearest
 * "Walls" hit along a ray cast backwards from mRay. A particle and a mark appear there; the mark
 * is kept in mMark2List until clearMark destroys it, and the gun's flag is cleared.
 * changeWallMaterial swaps every visual and physical material by level, and restart and clearMark
 * pass level start and end on to MarkEffect.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class BounceWallEffect : MonoBehaviour
{

    public Transform Ipartic;

    public GameObject mWall;

    public Material[] mMaterialList;

    public PhysicMaterial[] mPhysicMaterialList;

    public MarkEffect mMarkeff;

    public GunSpace mgunSpace;

    public GameObject Mark2;

    public Material[] mMarkMaterialList;

    public GameObject mRay;

    public GameObject mLine;

    public Color[] mColorList;

    /// <summary>
    /// Marks created in OnCollisionEnter; clearMark destroys them all.
    /// </summary>
    public UnityScript.Lang.Array mMark2List;

    public int mSelfID;

    public int mNowID;

    private RaycastHit Rayhit ;

    private int rayCastLength = 50;

    private bool mMarkShow;

    private float mMarkShowTime;
    
    public virtual void Awake()
    {
        this.mMark2List = new UnityScript.Lang.Array();
        this.mMarkShow = false;
    }

	
    public virtual void Start()
    {
    }

	
    /// <summary>
    /// Pops and destroys marks until the list is empty, then tells MarkEffect the level ended if
    /// one is assigned.
    /// </summary>
    public virtual void clearMark()
    {
        while ((this.mMark2List.length != 0))
        {
            GameObject _mark = this.mMark2List.pop() as GameObject;
            UnityEngine.Object.Destroy(_mark);
        }
        if (this.mMarkeff)
        {
            this.mMarkeff.endLevel();
        }
    }

	
    public virtual void Update()
    {
        if ((this.mMarkShow))
        {
            this.mMarkShowTime += Time.deltaTime;
            // After two seconds of counting, the flag turns itself off.
            if ((this.mMarkShowTime >= 2))
            {
                this.mMarkShow = false;
            }
        }
    }

	
    public virtual void restart(int _level)
    {
        if (this.mMarkeff)
        {
            this.mMarkeff.beginLevel(_level);
        }
    }

	
    /// <summary>
    /// Casts 50 units from mRay along its backward direction and returns the closest point on a
    /// "Walls"-tagged collider. If no wall is hit it returns the zero vector, so the effects are
    /// placed at the world origin.
    /// </summary>
    public virtual Vector3 getRayPos()
    {
        RaycastHit[] hits = Physics.RaycastAll(this.mRay.transform.position, -this.mRay.transform.forward, 50f);
        // The engine gives the hits in no set order, so the nearest is put first.
        System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
        for (int i = 0 ; (i < hits.Length); i++) 
        {
            if (hits[i].transform.tag == "Walls")
            {
                return hits[i].point;
            }
        }
        return default(Vector3);
    }

	
    public virtual void OnCollisionEnter( UnityEngine.Collision collision  )
    {
        // Both guards must pass: the gun must have an unused effect pending, and this wall must be
        // the one currently selected by id.
        if (!(this.mgunSpace.mEffectEnable))
        {
            return;
        }
        if ((this.mSelfID != this.mNowID))
        {
            return;
        }
        // The striking body starts falling after the hit.
        collision.rigidbody.useGravity = true;
        ContactPoint _contact = collision.contacts[0];
        Vector3 _pos = this.getRayPos();
        UnityEngine.Object.Instantiate(this.Ipartic, _pos, Quaternion.identity);
        // The mark is shifted 0.3 along world z from the particle's position.
        _pos.z = _pos.z + 0.3f;
        GameObject _mark = (GameObject)UnityEngine.Object.Instantiate(this.Mark2, _pos, Quaternion.identity);
        _mark.transform.parent = this.transform;
        // Quaternion is a struct returned by copy, so each component is changed on a copy and
        // written back before the next is read.
        Quaternion _rotation = _mark.transform.localRotation;
        _rotation.x = 0;
        _mark.transform.localRotation = _rotation;
        _rotation = _mark.transform.localRotation;
        _rotation.y = 0;
        _mark.transform.localRotation = _rotation;
        _rotation = _mark.transform.localRotation;
        _rotation.z = 0;
        _mark.transform.localRotation = _rotation;
        this.mMark2List.push(_mark);
        // Clearing the flag makes later collisions add nothing until the gun sets it again.
        this.mgunSpace.mEffectEnable = false;
    }

	
    public virtual void changeWallMaterial(int _bigLevel)
    {
        // Levels above 5 use entry 5, so every list here needs at least six entries; for example,
        // level 7 picks index 5.
        if ((_bigLevel > 5))
        {
            _bigLevel = 5;
        }
        this.mWall.renderer.material = this.mMaterialList[_bigLevel];
        this.collider.material = this.mPhysicMaterialList[_bigLevel];
        // Mark2 is the object copied for each new mark, so this sets the material that later marks
        // start with.
        this.Mark2.renderer.material = this.mMarkMaterialList[_bigLevel];
        this.mLine.renderer.material.SetColor("_TintColor", this.mColorList[_bigLevel]);
    }

 

    public virtual void Main()
    {
    }
}
