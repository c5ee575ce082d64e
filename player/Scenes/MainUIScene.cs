using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The menu: the begin screen, the help page over it and level select, under a root kept far
	/// below the play area so the buttons' colliders never meet the game's physics.
	/// </summary>
	private static void BuildMainUI()
	{
		var root = Obj("MainUIRoot", null, 0, -1000);
		var manager = Add<MainUIManager>(root);
		var adaption = Add<MainUIAdaption>(root);

		// The begin screen. The script starts believing it is full screen, so the button back to a
		// window shows and the full-screen one waits hidden.
		var begin = Obj("beginScreen", root.transform);
		manager.mMainBeginUI = begin;
		var play = Button<PlayDown>("playBtn", begin.transform, "Play", 0, 20);
		var help = Button<HelperDown>("helpBtn", begin.transform, "Help");
		manager.helpBtn = help.transform;
		var music = Button<MusicDown>("musicBtn", begin.transform, "music_normal");
		music.m_UISpr = (UISprite)music.GetComponent(typeof(UISprite));
		manager.musicBtn = music.transform;
		UIButtonMessage Message(string name, string sprite, string function, float x, float y)
		{
			var button = Button<UIButtonMessage>(name, begin.transform, sprite, x, y);
			button.target = root;
			button.functionName = function;
			return button;
		}
		manager.backScreenBtn = Message("backScreenBtn", "BackScreen", "changeScreenBtnClick", 0, 0).transform;
		manager.fullScreenBtn = Hidden(Message("fullScreenBtn", "FullScreen", "changeScreenBtnClick", 0, 0).gameObject).transform;
		var exit = Message("exitBtn", "Exit", "exitBtnClick", 120, 80);
		manager.exitBtn = exit.gameObject;
		manager.mGameCenter = Button<GameCenterDown>("gameCenterBtn", begin.transform, "GameCenter", -120, -70).gameObject;

		// The help page; its buttons are its children. The four begin screen buttons it hides
		// leave out the screen pair (changeScreenBtnClick decides which of those shows) and the
		// Game Center button (hidden on launch, which hide() would undo).
		var helper = Add<HelperShow>(SpriteObj("helpPage", root.transform, "Main", 0, 0));
		helper.mHelpL = Mat("HelpLeft");
		helper.mHelpR = Mat("HelpRight");
		helper.mHelpR2 = Mat("HelpRight2");
		var close = Button<LRCloseDown>("helpCloseBtn", helper.transform, "Close", 160, 110);
		close.mHelperShow = helper;
		helper.closeBtn = close.gameObject;
		var change = Button<LRChangeDown>("helpChangeBtn", helper.transform, "RightBtn", 0, -110);
		change.mHelperShow = helper;
		helper.changeBtn = change.gameObject;
		helper.mBtnUISpr = (UISprite)change.GetComponent(typeof(UISprite));
		helper.mC1 = play.collider;
		helper.mC2 = help.collider;
		helper.mC3 = music.collider;
		helper.mC4 = exit.collider;
		manager.mHelper = helper;

		// Level select: five level slots and the bonus slot, each with its three stars beneath.
		var selectScreen = Obj("selectScreen", root.transform);
		var select = Add<SelectUI>(selectScreen);
		manager.mSelectUI = selectScreen;
		manager.mSelect = select;
		select.mLevelShow = new LevelUIShow[6];
		select.mStar = new GameObject[6];
		select.mStarShow = new SelectStar[6];
		for (int i = 0; i < 6; i++)
		{
			string name = i < 5 ? "slot" + (i + 1) : "bonusSlot";
			float x = -200 + i * 80;
			var slot = Button<LevelButtonDown>(name, selectScreen.transform, "Lock", x, 0);
			slot.mIndex = i + 1;
			slot.mSelectUI = select;
			select.mLevelShow[i] = Add<LevelUIShow>(slot.gameObject);
			var stars = Obj(name + "Stars", selectScreen.transform, x, -40);
			select.mStar[i] = stars;
			var starShow = select.mStarShow[i] = Add<SelectStar>(stars);
			starShow.leftStar = SpriteObj(name + "Star1", stars.transform, "Star", -20);
			starShow.middleStar = SpriteObj(name + "Star2", stars.transform, "Star");
			starShow.rightStar = SpriteObj(name + "Star3", stars.transform, "Star", 20);
		}
		select.mTitle = Add<TitalChange>(SpriteObj("selectTitle", selectScreen.transform, "C1", 0, 100));
		Button<SelectLR>("pageLeftBtn", selectScreen.transform, "PageLeft", -260).mSelectUI = select;
		var right = Button<SelectLR>("pageRightBtn", selectScreen.transform, "PageRight", 260);
		right.mLR = 1;
		right.mSelectUI = select;
		adaption.homeBtn = Button<ReturnToMainFormSelect>("homeBtn", selectScreen.transform, "Home", -84, 45).transform;
	}
}
