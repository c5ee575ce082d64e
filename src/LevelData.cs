/// <summary>
/// Serializable per-level record; Level stays -1 until it is assigned.
/// </summary>
[System.Serializable]
public class LevelData
{
    public int Level;      //关卡
    public bool mOpen = false;
    public int mMaxScore;
    public int mMaxStar;

    public LevelData()
    {
        Level =-1;
    }
}
