/*
 * Moves one Mark object through a fixed list of local positions for each of the first five levels.
 * The first instance to wake builds a static table of position lists, and every instance shares
 * it. beginLevel picks a level's list and shows the mark at its first point. Each changeMarkPos
 * call then steps to the next point and hides the mark after the last one. Start hides the mark,
 * so a beginLevel call made before Start runs will not stay visible.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MarkEffect : MonoBehaviour {

	public GameObject   Mark;

    static public  Array mPos;//初始化获取位置
    Array mNowArr;
    int mNowIndex;

    public void Awake()
    {
        // The null check stops later instances from rebuilding the shared table; entry i holds i+1
        // positions, all at the same z.
        if (mPos==null) {
            float z = 0.8f;   
            mPos = new Array();
            Array b1 = new Array();
            b1.push( new Vector3( -1.0158f, 13.2467f, z) );
            mPos.push ( b1 );
            Array b2 = new Array();
            b2.push( new Vector3( 2.7975f, 16.5615f, z) );
            b2.push( new Vector3(-3.9688f,10.8913f, z) );
            mPos.push (b2 ); 
            Array b3 = new Array();
            b3.push(new Vector3(5.11098f, 11.4256f ,z ));
            b3.push(new Vector3(-0.2753f,16.0725f , z ));
            b3.push(new Vector3(-4.2192f,10.733f , z ));
            mPos.push (b3);
            Array b4 = new Array();
            b4.push(new Vector3(5.6153f, 20.0968f,z ));
            b4.push(new Vector3(5.358f, 10.4177f,z ));
            b4.push(new Vector3(-4.5424f,9.94827f ,z));
            b4.push(new Vector3(-5.3578f,15.8614f, z ));
            mPos.push (b4);
            Array b5 = new Array();
            b5.push(new Vector3(6.4615f,14.9159f, z)  );
            b5.push(new Vector3(3.09649f,9.36f, z));
            b5.push(new Vector3(-0.341f, 16.9505f, z));
            b5.push(new Vector3(-3.1558f,9.4211f, z));
            b5.push(new Vector3(-4.6723f,13.0081f, z));
            mPos.push (b5);
        }
    }

    // Use this for initialization
    public void Start () 
    {
        Mark.SetActiveRecursively (false);
	}
	
	// Update is called once per frame
	public void Update () 
    {
       
	}

    public void endLevel()
    {
    }

    public void beginLevel(int _level)
    {
        // Levels 5 and up have no entry, so the mark is hidden and changeMarkPos does nothing
        // until beginLevel is called again.
        if (_level>=5) {
            Mark.SetActiveRecursively(false);
            mNowArr = null;
            return;
        }
        mNowArr = (Array)mPos [_level];
        mNowIndex = 0;
        Vector3 _p = (Vector3)mNowArr[mNowIndex];

        Mark.SetActiveRecursively (true);
        Vector3 pos = Mark.transform.localPosition;
        pos.x  = _p.x;
        pos.y  = _p.y;
        pos.z  = _p.z;
        Mark.transform.localPosition = pos;
    }
    public void changeMarkPos() {
        if (mNowArr==null) return;
        mNowIndex++;
        // With three points, calls move to index 1, then 2, and the third call hides the mark and
        // resets the index to 0; later calls start again from index 1.
        if (mNowIndex>= mNowArr.length) {
            mNowIndex = 0;
            Mark.SetActiveRecursively (false);
            return;
        }
        Vector3 _p = (Vector3)mNowArr[mNowIndex];

        Mark.SetActiveRecursively (true);
        Vector3 pos = Mark.transform.localPosition;
        pos.x  = _p.x;
        pos.y  = _p.y;
        pos.z  = _p.z;
        Mark.transform.localPosition = pos;
    }
}
