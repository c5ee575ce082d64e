/*
 * Holds the game's saved level progress and star thresholds as a scene singleton reached through
 * instance. Awake sets defaults, rolls random log indices and picks a device label in version from
 * the screen aspect ratio. Start fills the threshold tables and then builds mDatas and mMiniDatas
 * from PlayerPrefs, so the tables must exist before chargeData reads them. Game code later raises
 * the unlocked level, saves level scores and sums best scores for reporting, while mNowState is
 * the value Loadscene reads to choose the next scene.
 */
using UnityEngine;

[System.Serializable]
public class GlobalData : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so other scripts reach the most recently woken GlobalData through it.
	/// </summary>
	public static GlobalData instance;
	public static string version;
	public LevelData[] mDatas;
	/// <summary>
	/// -1 after Awake; Loadscene treats -1 as first launch, 0 as the main menu, 40 and above as a
	/// mini game and other values as a level.
	/// </summary>
	public int mNowState;
	public int maxLevel;
	
	private string maxLevelStr ;
	private string scoreStr;
	private string MiniScoreStr;
	
	/// <summary>
	/// Three entries per level in level order, the one, two and three star thresholds; 30 triplets
	/// for the 30 main levels.
	/// </summary>
	public UnityScript.Lang.Array scoreArr;
	public UnityScript.Lang.Array MiniScoreArr;
	public LevelData[] mMiniDatas;
	
	public int mDiagLogIndex;
	public int mFailedLogIndex;
	public int mTimeOutLogIndex;
	public GlobalData(){
		maxLevelStr = "MaxLevel";
		scoreStr = "score";
		MiniScoreStr = "Miniscore";
	}
	
	public virtual void Awake(){
		instance = this;
		maxLevel = 1;
		mNowState = -1;
		
		// Integer Random.Range excludes its upper bound, so these fall in 0..12, 0..24 and 0..3.
		mDiagLogIndex = Random.Range(0,13);
		mFailedLogIndex = Random.Range(0,25);
		mTimeOutLogIndex = Random.Range(0,4);
		
		double _width = Screen.width;
		double _height = Screen.height;
		double _div = _width / _height;
		
		// The tests run in order on width over height: 1024x768 (1.333) gives ipad, 960x640 (1.5)
		// iphone4, 1136x640 (1.775) iphone5, 1280x800 (1.6) androidPad and 800x480 (1.667)
		// android.
		if(_div<1.34f){
			version = "ipad";
		}else if(_div<1.51f){
			version = "iphone4";
		}else if(_div>1.774f){
			version = "iphone5";
		}else if(_div<1.61f){
			version = "androidPad";
		}else{
			version = "android";
		}
		
	}
	
	public virtual void Start(){
		scoreArr = new UnityScript.Lang.Array();
		MiniScoreArr = new UnityScript.Lang.Array();
		
		// Level L reads entries (L-1)*3 to (L-1)*3+2, so level 2 uses 1, 1500 and 1700.
		scoreArr.push(1);
		scoreArr.push(1300);
		scoreArr.push(1400);
		scoreArr.push(1);
		scoreArr.push(1500);
		scoreArr.push(1700);
		scoreArr.push(1);
		scoreArr.push(1700);
		scoreArr.push(1900);
		scoreArr.push(1);
		scoreArr.push(2000);
		scoreArr.push(2100);
		scoreArr.push(1);
		scoreArr.push(2500);
		scoreArr.push(2500);
		
		scoreArr.push(1);
		scoreArr.push(900);
		scoreArr.push(2000);
		scoreArr.push(1);
		scoreArr.push(1800);
		scoreArr.push(2100);
		scoreArr.push(1);
		scoreArr.push(1800);
		scoreArr.push(2100);
		scoreArr.push(1);
		scoreArr.push(1800);
		scoreArr.push(2100);
		scoreArr.push(1);
		scoreArr.push(2350);
		scoreArr.push(2400);
		scoreArr.push(1);
		scoreArr.push(2100);
		scoreArr.push(2500);
		scoreArr.push(1);
		scoreArr.push(2000);
		scoreArr.push(2300);
		scoreArr.push(1);
		scoreArr.push(700);
		scoreArr.push(1000);
		scoreArr.push(1);
		scoreArr.push(2100);
		scoreArr.push(2500);
		
		scoreArr.push(1);
		scoreArr.push(1800);
		scoreArr.push(2100);
		scoreArr.push(1);
		scoreArr.push(1100);
		scoreArr.push(2200);
		scoreArr.push(1);
		scoreArr.push(2550);
		scoreArr.push(2600);
		scoreArr.push(1);
		scoreArr.push(3500);
		scoreArr.push(3800);
		scoreArr.push(1);
		scoreArr.push(2500);
		scoreArr.push(2900);
		scoreArr.push(1);
		scoreArr.push(2450);
		scoreArr.push(2600);
		scoreArr.push(1);
		scoreArr.push(2700);
		scoreArr.push(3100);
		scoreArr.push(1);
		scoreArr.push(2400);
		scoreArr.push(2900);
		scoreArr.push(1);
		scoreArr.push(2700);
		scoreArr.push(3100);
		scoreArr.push(1);
		scoreArr.push(2700);
		scoreArr.push(3100);
		scoreArr.push(1);
		scoreArr.push(2600);
		scoreArr.push(3000);
		scoreArr.push(1);
		scoreArr.push(2400);
		scoreArr.push(2700);
		scoreArr.push(1);
		scoreArr.push(3000);
		scoreArr.push(3400);
		scoreArr.push(1);
		scoreArr.push(3000);
		scoreArr.push(3300);
		scoreArr.push(1);
		scoreArr.push(3000);
		scoreArr.push(3300);
		scoreArr.push(1);
		scoreArr.push(4600);
		scoreArr.push(5000);

		// Same layout for the five mini levels.
		MiniScoreArr.push(1);
		MiniScoreArr.push(800);
		MiniScoreArr.push(1000);
		
		MiniScoreArr.push(1);
		MiniScoreArr.push(1250);
		MiniScoreArr.push(1500);
		
		MiniScoreArr.push(1);
		MiniScoreArr.push(1150);
		MiniScoreArr.push(1450);
		
		MiniScoreArr.push(1);
		MiniScoreArr.push(1200);
		MiniScoreArr.push(1500);
		
		MiniScoreArr.push(1);
		MiniScoreArr.push(800);
		MiniScoreArr.push(1000);
		
		// Sizes match the triplet counts, since the star functions index the tables by level
		// number.
		mDatas = new LevelData[30];
		mMiniDatas = new LevelData[5];
		chargeData();
	}
	
	/// <summary>
	/// A main level is open when its number is at most the saved max level (default 1); a mini
	/// level is open only with a nonzero saved score. Keys are the prefix plus the one-based level,
	/// such as score7 or Miniscore2.
	/// </summary>
	private void chargeData(){
		maxLevel = PlayerPrefs.GetInt(maxLevelStr,1);
		
		for(int i=0;i<mDatas.Length;++i){
			var t = new LevelData();
			t.Level = i + 1;
			if(i+1 > maxLevel)
			{
				t.mOpen = false;
			}
			else
			{
				t.mOpen = true;
			}
			t.mMaxScore = PlayerPrefs.GetInt(scoreStr+(i+1),0);
			t.mMaxStar = setStarsFromScore(t.mMaxScore,i+1);
			
			mDatas[i] = t;
		}
		
		for(int i=0;i<mMiniDatas.Length;++i){
			var t = new LevelData();
			t.mMaxScore = PlayerPrefs.GetInt(MiniScoreStr+(i+1),0);
			if(t.mMaxScore==0)
				t.mOpen = false;
			else
				t.mOpen = true;
			t.Level = i+1;
			t.mMaxStar = setStarsFromMiniScore(t.mMaxScore,i+1);
			
			mMiniDatas[i] = t;
		}
	}
	
	/// <summary>
	/// Sums the best scores of all 30 main levels, leaving out mini levels, and passes the total to
	/// reportScore.
	/// </summary>
	public void sendAllScore(){
		int t_all = 0;
		foreach(LevelData t in mDatas){
			t_all += t.mMaxScore;
		}
		CloackNative.instance.reportScore(t_all);
	}
	
	/// <summary>
	/// Returns the highest star count whose threshold the score reaches: level 2 with 1600 is below
	/// 1700 but at least 1500, so 2; a score of 0 is below the threshold of 1 and gives 0.
	/// </summary>
	private int setStarsFromScore(int _nowScore,int _level){
		int t1 = (int)scoreArr[(_level-1)*3];
		int t2 = (int)scoreArr[(_level-1)*3+1];
		int t3 = (int)scoreArr[(_level-1)*3+2];
		
		int t_star = 0;
		
		if(_nowScore>=t3)
			t_star = 3;
		else if(_nowScore>=t2)
			t_star = 2;
		else if(_nowScore>=t1)
			t_star = 1;
		else
			t_star = 0;
			
		return t_star;
	}
	
	/// <summary>
	/// Same rule on the mini tables: mini level 1 with 900 reaches 800 but not 1000, giving 2.
	/// </summary>
	private int setStarsFromMiniScore(int _nowScore,int _level){
		int t1 = (int)MiniScoreArr[(_level-1)*3];
		int t2 = (int)MiniScoreArr[(_level-1)*3+1];
		int t3 = (int)MiniScoreArr[(_level-1)*3+2];
		
		int t_star = 0;
		
		if(_nowScore>=t3)
			t_star = 3;
		else if(_nowScore>=t2)
			t_star = 2;
		else if(_nowScore>=t1)
			t_star = 1;
		else
			t_star = 0;
			
		return t_star;
	}
	
	/// <summary>
	/// Only raises the unlocked level; a value not above maxLevel changes nothing. Larger values
	/// are clamped, so 35 stores 30 and opens every level.
	/// </summary>
	public void setMaxLevel(int _l){
		if(_l>maxLevel){
			if(_l>mDatas.Length)
				_l = mDatas.Length;
			
			maxLevel = _l;
			
			for(int i=0;i<_l;++i)
				mDatas[i].mOpen = true;
			
			PlayerPrefs.SetInt(maxLevelStr,_l);
		}
	}
	
	/// <summary>
	/// _l is one-based; the score is saved under score plus the level number, which chargeData
	/// reads on the next Start.
	/// </summary>
	public void setLevelScore(int _l,int _score){
		var t = setStarsFromScore(mDatas[_l-1].mMaxScore,_l);
		mDatas[_l-1].mMaxStar = t;
		PlayerPrefs.SetInt(scoreStr+_l,_score);
	}
	
	public void setMiniLevelScore(int _l,int _score){
		var t = setStarsFromMiniScore(mMiniDatas[_l-1].mMaxScore,_l);
		mMiniDatas[_l-1].mMaxStar = t;
		PlayerPrefs.SetInt(MiniScoreStr+_l,_score);
	}
	
	public void setNextState(int _state){
		mNowState = _state;
	}
	
}
