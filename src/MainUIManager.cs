/*
 * Drives the main menu: it switches between the start panel and level selection, hides mGameCenter
 * unless Once reports an iPhone, and toggles full screen. Choosing a level stores it in
 * GlobalData.mNowState and loads the Load scene, which chooses the real scene from that value.
 */
using UnityEngine;

[System.Serializable]
public class MainUIManager : MonoBehaviour {
	
	public static MainUIManager instance;
	
	public GameObject mMainBeginUI;
	public GameObject mSelectUI;
	public GameObject mGameCenter;
	public GameObject exitBtn;

	public Transform backScreenBtn;
	public Transform fullScreenBtn;
	public Transform musicBtn;
	public Transform helpBtn;
	
	public HelperShow mHelper;
	private bool _isFullScreen;
	public SelectUI mSelect;
	
	public MainUIManager(){
		_isFullScreen = true;
	}
	
	public virtual void Awake(){
		instance = this;
		
		mGameCenter.SetActiveRecursively(false);
		
		// Both screen buttons share one spot; changeScreenBtnClick keeps only one of them active.
		backScreenBtn.localPosition = new Vector3(99.5f, -70, -0.1f);
		fullScreenBtn.localPosition = new Vector3(99.5f, -70, -0.1f);
		
		musicBtn.localPosition = new Vector3(-34.5f, -67, -0.1f);
		helpBtn.localPosition = new Vector3(33, -67, -0.1f);
		
	}

	public virtual void Start () {
		mSelectUI.SetActiveRecursively(false);
		mHelper.hide();
		SoundManager.instance.playBack(0);
		Time.timeScale = 1;
		
		// Coming back from a game opens level selection directly and skips the login call.
		if(Once.instance.mIsReturnFromGame)
			enterSelectUI();
		else handleLogin();
		
		if(!Once.instance.mIsIphone)
			mGameCenter.SetActiveRecursively(false);

	}
	
	public virtual void Update () {
		// Escape or F flips full screen without swapping the two screen buttons.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.F)) {
			_isFullScreen = !_isFullScreen;
			Screen.fullScreen = _isFullScreen;
		}
	}
	
	public void handleLogin(){
		CloackNative.instance.authenticateLocalUser();
	}
	
	public void ShowHelper(){
		mHelper.show();
	}
	
	public void enterSelectUI(){
       mMainBeginUI.SetActiveRecursively(false);
       mSelectUI.SetActiveRecursively(true);
       mSelect.init();
	}
	
	public void PlayGame(int level){
		SoundManager.instance.StopBack();
		GlobalData.instance.mNowState = level ;
		Application.LoadLevel("Load");
	}
	
	public void PlayMiniGame(int level){
		SoundManager.instance.StopBack();
		// The offset of 40 lets Loadscene tell mini levels from main levels; level 2 becomes 42,
		// loading MiniGame3.
		GlobalData.instance.mNowState = 40 + level;
		Application.LoadLevel("Load");
	}
	
	public void returnMainUIFromSelect(){
		mSelectUI.SetActiveRecursively(false);
		mMainBeginUI.SetActiveRecursively(true);
		mHelper.hide();
		
		if(!Once.instance.mIsIphone)
			mGameCenter.SetActiveRecursively(false);
	}
	
	public void exitBtnClick(){
		Application.Quit();
	}
	
	public void changeScreenBtnClick(){
		
		_isFullScreen = !_isFullScreen;
		Screen.fullScreen = _isFullScreen;
		
		if(_isFullScreen)
		{
			backScreenBtn.transform.gameObject.SetActiveRecursively(true);
			fullScreenBtn.transform.gameObject.SetActiveRecursively(false);
		}else
		{
			backScreenBtn.transform.gameObject.SetActiveRecursively(false);
			fullScreenBtn.transform.gameObject.SetActiveRecursively(true);
		}
	}
}
