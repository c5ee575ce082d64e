/*
 * Builds game objects by loading prefabs from Resources at a path made of a folder, a fixed name
 * and a numeric type, then instantiating a copy. The static instance is set in Awake, so callers
 * must not use it before that runs. Ball and trap creation also change the copy's scale or
 * position after it is made.
 */
using UnityEngine;

[System.Serializable]
public class GameFactory : MonoBehaviour {

    public static GameFactory instance;

    private string m_PrefRootPath = "prefab/StrikeWall/";// wall
    private string m_PrefRootScenePath = "prefab/Scene/";//scene
    private string m_PrefRootballPath = "prefab/";      //ball
    private string m_PrefMarkPath = "Mark/Mark2";   //Mark
	public Material m_mat1;
	public Material m_mat2;
	public Material m_mat3;
 
    public void  Awake () 
    {
        instance = this;
    }
	// Use this for initialization
	public void  Start () 
    {
	
	}
	
	// Update is called once per frame
	public void  Update () 
    {
	
	}
    /////////////////////////
    //创建碰撞墙
    public GameObject createStrikeWall(int _type)
    {
        // For _type 2 the path is prefab/StrikeWall/tWall2; a type with no such prefab makes
        // Resources.Load return null, and Instantiate then throws.
        string   _path = m_PrefRootPath + "tWall" + _type;
        GameObject obj = (GameObject)Instantiate(Resources.Load(_path));
        return obj;
    }
    //创建球
    public GameObject createBall(int _type)
    {
        string _path = m_PrefRootballPath + "NBall" + _type;
        GameObject obj = (GameObject)Instantiate(Resources.Load(_path));

        // Only types 1 to 3 are rescaled, and a higher type gives a smaller ball; any other type
        // keeps the prefab's own scale.
        switch (_type) {
            case 1:
                obj.transform.localScale =  new Vector3(0.8f,0.8f,0.8f);
                break;
            case 2:
                obj.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
                break;
            case 3:
                obj.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
                break;
        }

        return obj;
    }

    //创建场景
    public GameObject createScene(int _type) {
        string _path = m_PrefRootScenePath + "sence" + _type;
        GameObject obj = (GameObject)Instantiate(Resources.Load(_path));
        return obj;
    }
    //创建组合陷阱
    public GameObject createTrap(int _type) {
        GameObject obj = null;
        string _path = m_PrefRootballPath + "trap/";
        // Only type 3 creates anything: a Hammer placed at world position (33, 40, -8). Every
        // other type returns null.
        switch (_type) {
            case 3:
                obj = (GameObject)Instantiate(Resources.Load(_path + "Hammer"));
                Vector3 pos = obj.transform.position;
                pos.x  = 33;
                pos.y  = 40;
                pos.z  = -8;
                obj.transform.position = pos;
                break;
                
        }
        return obj;
    }

	
}
