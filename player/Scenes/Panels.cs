/*
 * Builds the shared panel tree under one "UI Root" object and wires each button, display and page
 * into the scripts that refer to one another, returning every handle the scene builders need in a
 * Panels. The miniGame flag is copied into every script here that has mIsMiniGame. Later steps
 * read objects made earlier, so the order of the calls matters.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The panels a level and a bonus game share: the playing panel with the pause and help
	/// buttons, the score, the level and the timer; the turn button; the mask; the pause, win and
	/// failed panels; and the help page.
	/// </summary>
	public class Panels
	{
		public Transform Root;
		public GameObject Playing;
		public PauseBtn Pause;
		public UIPlayingHelpDown HelpBtn;
		public numberRoot Score;
		public numberRoot Level;
		public TimeTick Time;
		public ChangeDown Change;
		public GameObject Mask;
		public GameObject PauseUI;
		public GameObject LevelUp;
		public NextLevelBtnDown Next;
		public numberRoot Result;
		public numberRoot Best;
		public StarUIShow Stars;
		public UISprite WinText;
		public GameObject Failed;
		public UIDiaglog Dialog;
		public HelperShow Help;
	}

	private static Panels BuildPanels(bool miniGame)
	{
		var p = new Panels();
		p.Root = Obj("UI Root", null, 0, -1000, 0).transform;
		p.Playing = Obj("PlayingUI", p.Root);
		p.Pause = Button<PauseBtn>("PauseBtn", p.Playing.transform, "PauseBg", -420, 260);
		p.Pause.mIsMiniGame = miniGame;
		p.Pause.m_childSprite = SpriteObj("PauseBtnSprite", p.Pause.transform, "PauseBtn_Up");
		p.HelpBtn = Button<UIPlayingHelpDown>("HelpBtn", p.Playing.transform, "HelpBtn", -330, 260);
		// Needs the help button built just above; PauseBtn is given its GameObject, not the
		// script.
		p.Pause.mHelp = p.HelpBtn.gameObject;
		p.Score = Number("Score", p.Playing.transform, 6, 60, 260);
		p.Level = Number("Level", p.Playing.transform, 2, 300, 260);
		p.Time = TimeGauge(p.Playing.transform);
		// Parented to Root rather than PlayingUI, so turning PlayingUI off leaves this button's
		// activeInHierarchy as it was.
		p.Change = Button<ChangeDown>("ChangeBtn", p.Root, "ChangeBtn", 400, 150);

		p.Mask = SpriteObj("Mask", p.Root, "Mask");
		p.PauseUI = Obj("PauseUI", p.Root);
		// The pause panel's buttons are kept only in the hierarchy; a typed click reaches them by
		// these names.
		Button<ContuineDown>("ContinueBtn", p.PauseUI.transform, "ContinueBtn", 0, 60).mIsMiniGame = miniGame;
		Button<RestartBtnDown>("PauseRestartBtn", p.PauseUI.transform, "RestartBtn", 0, 0).mIsMiniGame = miniGame;
		Button<returnMainDown>("PauseMenuBtn", p.PauseUI.transform, "MenuBtn", 0, -60).mIsMiniGame = miniGame;

		p.LevelUp = Obj("LevelUpUI", p.Root);
		p.Next = Button<NextLevelBtnDown>("NextLevelBtn", p.LevelUp.transform, "NextBtn", 120, -120);
		p.Next.mIsMiniGame = miniGame;
		p.Result = Number("Result", p.LevelUp.transform, 6, 0, 40);
		p.Best = Number("Best", p.LevelUp.transform, 6, 0, 0);
		p.Stars = Stars(p.LevelUp.transform);
		p.Stars.mIsMiniGame = miniGame;
		// The cast is needed because GetComponent(Type) returns a plain Component.
		p.WinText = (UISprite)SpriteObj("WinText", p.LevelUp.transform, "1.png", 0, 120).GetComponent(typeof(UISprite));

		p.Failed = Obj("FailedUI", p.Root);
		Button<RestartBtnDown>("FailedRestartBtn", p.Failed.transform, "RestartBtn", -80, -120).mIsMiniGame = miniGame;
		Button<returnMainDown>("FailedMenuBtn", p.Failed.transform, "MenuBtn", 80, -120).mIsMiniGame = miniGame;
		p.Dialog = Add<UIDiaglog>(Obj("Dialog", p.Failed.transform));
		p.Dialog.mDiaglog = (UISprite)SpriteObj("DialogText", p.Dialog.transform, "").GetComponent(typeof(UISprite));
		// mDiaglog and mDiaglogObj point at the same child of Dialog: its UISprite and its
		// GameObject.
		p.Dialog.mDiaglogObj = p.Dialog.mDiaglog.gameObject;
		// Built last and parented to Root, not PlayingUI; only once it exists can the help
		// button's mHelp be set.
		p.Help = HelpPage("Help", p.Root);
		p.HelpBtn.mHelp = p.Help;
		return p;
	}

	/// <summary>
	/// The timer gauge: its top and sign sprites, the gauge bar and the last-seconds digit.
	/// </summary>
	private static TimeTick TimeGauge(Transform parent)
	{
		var tick = Add<TimeTick>(Obj("TimeCount", parent, -420, 5));
		tick.mUp = Add<UISprite>(Obj("TimeTop", tick.transform));
		tick.mSign = Add<UISprite>(Obj("TimeSign", tick.transform));
		tick.mgUp = Obj("TimeGauge", tick.transform);
		tick.mgUp.transform.localScale = new Vector3(1, 100, 1);
		tick.mgNum1 = SpriteObj("TimeDigit", tick.transform, "a0");
		// The SingleNumber script goes on the same object as the digit sprite, so mgNum1 and
		// mNumber1 share one GameObject.
		tick.mNumber1 = Add<SingleNumber>(tick.mgNum1);
		return tick;
	}

	private static StarUIShow Stars(Transform parent)
	{
		var stars = Add<StarUIShow>(Obj("Stars", parent, 0, 80));
		stars.leftStar = SpriteObj("LeftStar", stars.transform, "Star", -40);
		stars.middleStar = SpriteObj("MiddleStar", stars.transform, "Star");
		stars.rightStar = SpriteObj("RightStar", stars.transform, "Star", 40);
		return stars;
	}

	/// <summary>
	/// The help pages with their close and page buttons.
	/// </summary>
	private static HelperShow HelpPage(string name, Transform parent)
	{
		// The page is itself the sprite that holds HelperShow. Its close and change buttons are
		// built as its siblings under parent, so deactivating the page object does not deactivate
		// them.
		var help = Add<HelperShow>(SpriteObj(name, parent, "Main"));
		help.mHelpL = Mat("HelpLeft");
		help.mHelpR = Mat("HelpRight");
		help.mHelpR2 = Mat("HelpRight2");
		help.closeBtn = Button<LRCloseDown>(name + "CloseBtn", parent, "CloseBtn", 380, 260).gameObject;
		// Only the close button's GameObject is stored, so its LRCloseDown is fetched back to give
		// it the page.
		help.closeBtn.GetComponent<LRCloseDown>().mHelperShow = help;
		var changeBtn = Button<LRChangeDown>(name + "ChangeBtn", parent, "RightBtn", 380, -260);
		changeBtn.mHelperShow = help;
		help.changeBtn = changeBtn.gameObject;
		// mBtnUISpr is the UISprite on the change button's own object.
		help.mBtnUISpr = changeBtn.GetComponent<UISprite>();
		return help;
	}
}
