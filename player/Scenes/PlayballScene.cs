/*
 * Builds the level scene in code and registers the prefabs the level's scripts load by path.
 * BuildPlayball makes the level's objects and the shared panels with the level-only extras, then
 * hands their references to GameStateControl, UIManager and PlayBallUIAdaption. RegisterResources
 * makes 30 strike walls, 3 balls, 6 backdrops, the hammer, 5 atlases and 8 textures;
 * Engine.AddResource turns each GameObject among them into a kept asset, outside the scene and
 * surviving scene loads.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The level: the launcher, the walls, the playing, pause, level-up and failed panels, the
	/// chapter scroll and the help pages. The scripts' objects come before GameStateControl's, and
	/// GameStateControl's before UIManager's, so that their Starts run in that order.
	/// </summary>
	private static void BuildPlayball()
	{
		// Added first so their scripts register first; Engine.Frame calls Start in registration
		// order.
		Add<GameVO>(Obj("GameVO"));
		Add<GameFactory>(Obj("GameFactory"));
		var l = BuildLauncher(false);
		// The mark effect hangs under the right wall; its Mark child carries a 2 by 2 by 1 trigger
		// collider and a MarkClooide that points back at the effect.
		var mark = Obj("MarkEffect", l.RightWall.transform, 0, -10, 0);
		mark.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		l.RightWall.mMarkeff = Add<MarkEffect>(mark);
		l.RightWall.mMarkeff.Mark = Obj("Mark", mark.transform);
		var markCollider = Add<BoxCollider>(l.RightWall.mMarkeff.Mark);
		markCollider.isTrigger = true;
		markCollider.size = new Vector3(2, 2, 1);
		Add<MarkClooide>(l.RightWall.mMarkeff.Mark).mMarkeff = l.RightWall.mMarkeff;
		// An object with no components, at StrikeWallPos.x, y 0 and 2 less than StrikeWallPos.z;
		// it is only handed on as state.m_netwall.
		var netWall = Obj("NetWall", null, StrikeWallPos.x, 0, StrikeWallPos.z - 2);

		var p = BuildPanels(false);
		Add<PlayingHelp>(Obj("PlayingHelp", p.Playing.transform));
		// MiniGameBtn takes the same spot, (120, -120), as the panel's NextLevelBtn; UIManager
		// gets both, as mMiniGameBtn and mContinueBtn.
		var mini = Button<MiniGameDown>("MiniGameBtn", p.LevelUp.transform, "MiniGameBtn", 120, -120);
		var center = Button<GameCenterBtnDown>("GameCenterBtn", p.LevelUp.transform, "GameCenterBtn", -120, -120);
		var face = Button<FackBookBtnDown>("FaceBookBtn", p.LevelUp.transform, "FaceBookBtn", 0, -120);
		var scroll = ChapterScroll(p.Root);
		var turnHelp = Add<TurnHelpPageController>(SpriteObj("TurnHelpPage", p.Root, "TurnHelp"));
		// The close button messages the page's closeBtnClick through UIButtonMessage's target and
		// functionName.
		var turnClose = Button<UIButtonMessage>("TurnHelpCloseBtn", turnHelp.transform, "CloseBtn", 200, 150);
		turnClose.target = turnHelp.gameObject;
		turnClose.functionName = "closeBtnClick";
		Hidden(turnHelp.gameObject);
		p.Change.turnHelpPage = turnHelp;

		// Made after the scripts above, so its Start runs after theirs; its fields take the
		// launcher's parts and the playing panel's score and level.
		var state = Add<GameStateControl>(Obj("GameStateControl"));
		state.m_Playing_scoreShow = p.Score;
		state.mPlayingLevelShow = p.Level;
		state.m_Sling = l.Gun;
		state.mUpScore = l.ScorePopup;
		state.mGunFrame = l.Frame;
		state.bonusTxtPrefab = l.BonusTxt;
		state.mainCamera = l.Camera;
		state.iFireWork = l.FireWork;
		state.mBounceWalleffects = new[] { l.RightWall, l.LeftWall };
		state.m_BWall = l.RightWallRoot;
		state.m_netwall = netWall;
		state.m_leftwall = l.LeftWallRoot;
		state.mChangeBtn = p.Change.gameObject;

		// Made after GameStateControl; receives every panel, the scroll, the dialog and both help
		// pages, plus the level-only buttons.
		var manager = Add<UIManager>(Obj("UIManager"));
		manager.m_mask = p.Mask;
		manager.m_pauseUI = p.PauseUI;
		manager.m_levelUpUI = p.LevelUp;
		manager.m_control = l.Control;
		manager.m_playingUI = p.Playing;
		manager.m_failedUI = p.Failed;
		manager.mMiniGameBtn = mini.gameObject;
		manager.mContinueBtn = p.Next.gameObject;
		manager.m_pauseBtn = p.Pause;
		manager.m_ResultShow = p.Result;
		manager.m_BestShow = p.Best;
		manager.m_StarRule = p.Stars;
		manager.m_timeTick = p.Time;
		manager.mScroll = scroll;
		manager.mUIDiaglog = p.Dialog;
		manager.m_maxTime = 60;
		manager.mHelpShow = p.Help;
		manager.turnHelpPage = turnHelp;
		manager.mL1Diaglog = p.WinText;
		manager.mGameCenterObj = center.gameObject;
		manager.mFaceBookObj = face.gameObject;

		// Gets the transforms of the playing controls, including the change button and turn help
		// page that hang off Root.
		var adaption = Add<PlayBallUIAdaption>(Obj("PlayBallUIAdaption"));
		adaption.pauseBtn = p.Pause.transform;
		adaption.helpBtn = p.HelpBtn.transform;
		adaption.timeCount = p.Time.transform;
		adaption.totalScoreTxt = p.Score.transform;
		adaption.levelTxt = p.Level.transform;
		adaption.changeGunBtn = p.Change.transform;
		adaption.TurnHelpPage = turnHelp.transform;
	}

	/// <summary>
	/// The chapter scroll: the cartoon frame, the scroll, the title and the five level icons.
	/// </summary>
	private static Scroll ChapterScroll(Transform parent)
	{
		var scroll = Add<Scroll>(Obj("Scroll", parent));
		scroll.mBackMask = Obj("ScrollMask", scroll.transform);
		Add<Renderer>(scroll.mBackMask).material = Mat("ScrollMask");
		scroll.mScroll = Obj("ScrollPaper", scroll.transform);
		Add<Animation>(scroll.mScroll);
		scroll.mTitle = Obj("ScrollTitle", scroll.transform);
		Add<Renderer>(scroll.mTitle).material = Mat("Title1");
		// Icon i+1 is placed at -160 + 80i, from -160 to 160. The title starts on Title1, and
		// m_materialList holds Title2 to Title6, one for each icon.
		scroll.mLevels = new GameObject[5];
		scroll.m_materialList = new Material[5];
		for (int i = 0; i < 5; i++)
		{
			scroll.mLevels[i] = Obj("ScrollLevel" + (i + 1), scroll.transform, -160 + i * 80, 0);
			Add<Renderer>(scroll.mLevels[i]).material = Mat("LevelIcon" + (i + 1));
			scroll.m_materialList[i] = Mat("Title" + (i + 2));
		}
		scroll.mMovie = Obj("Movie", scroll.transform);
		scroll.mMovieMater = Mat("Movie");
		Add<Renderer>(scroll.mMovie).material = scroll.mMovieMater;
		return scroll;
	}

	/// <summary>
	/// What the scripts load by path: the strike walls, the balls, the chapter backdrops, the
	/// hammer trap, the failure messages' atlases and the cartoon frames.
	/// </summary>
	private static void RegisterResources()
	{
		for (int level = 1; level <= 30; level++)
			Engine.AddResource("prefab/StrikeWall/tWall" + level, StrikeWall(level));
		for (int type = 1; type <= 3; type++)
			Engine.AddResource("prefab/NBall" + type, Ball(type));
		for (int chapter = 1; chapter <= 6; chapter++)
			Engine.AddResource("prefab/Scene/sence" + chapter, Backdrop(chapter));
		var hammer = Obj("Hammer");
		var hammerCollider = Add<BoxCollider>(hammer);
		hammerCollider.size = new Vector3(4, 4, 2);
		hammerCollider.material = new PhysicMaterial("Hammer") { bounciness = 0.8f };
		Add<Renderer>(hammer).material = Mat("Hammer");
		Engine.AddResource("prefab/trap/Hammer", hammer);
		// Atlases exist only for chapters 2 to 6, at Diaglogs/L2 to Diaglogs/L6; each is an empty
		// object holding a UIAtlas.
		for (int chapter = 2; chapter <= 6; chapter++)
			Engine.AddResource("Diaglogs/L" + chapter, Add<UIAtlas>(Obj("L" + chapter)).gameObject);
		for (int i = 1; i <= 8; i++)
			Engine.AddResource("WinCartoon/movie0" + i, new Texture("movie0" + i));
	}

	/// <summary>
	/// Level n's wall holds 1 to 5 hit points, one on each of the first drags' landing spots; the
	/// walls of chapter 4 also hide a boss that pops up at the points not yet hit.
	/// </summary>
	private static GameObject StrikeWall(int level)
	{
		var root = Obj("tWall" + level);
		var box = Add<HitBox>(root);
		var face = Obj("Face", root.transform, 0, 30, 0);
		var faceCollider = Add<BoxCollider>(face);
		faceCollider.size = new Vector3(40, 60, 1);
		faceCollider.material = new PhysicMaterial("StrikeFace") { bounciness = 0.5f };
		Add<Renderer>(face).material = Mat("StrikeWall" + level);
		var effect = Add<TragetWallEffect>(face);
		effect.Mark = Obj("HitMark", face.transform);
		Add<Renderer>(effect.Mark).material = Mat("HitMark");
		// Five levels a chapter: levels 1 to 5 are chapter 1, 16 to 20 chapter 4, and 26 to 30
		// chapter 6.
		int chapter = (level - 1) / 5 + 1;
		// Hit points count up from 1 to 5 within a chapter: level 7 gets 2, level 10 gets 5, and
		// level 11 starts again at 1.
		box.hitPoints = new HitPoint[(level - 1) % 5 + 1];
		for (int i = 0; i < box.hitPoints.Length; i++)
		{
			// Landing is made relative to StrikeWallPos because the point is a child of the wall
			// root; z is then set to 1.
			var spot = Landing(Drags[i], RightYaw, StrikeFaceZ) - StrikeWallPos;
			var point = Obj("HitPoint" + (i + 1), root.transform, spot.x, spot.y, 1);
			var trigger = Add<BoxCollider>(point);
			trigger.isTrigger = true;
			trigger.size = new Vector3(4, 4, 1);
			box.hitPoints[i] = Add<HitPoint>(point);
			// Types cycle 1, 2, 3, and each chapter starts one further on: chapter 1 gives 1, 2,
			// 3, 1, 2 and chapter 2 gives 2, 3, 1, 2, 3.
			box.hitPoints[i].type = (i + chapter - 1) % 3 + 1;
			box.hitPoints[i].id = i;
		}
		if (chapter == 4)
		{
			// Chapter 4 only: each hit point also gets a BossPosID with its index and the manager,
			// and mPoses lists the hit points' transforms in the same order.
			var manager = Add<BossManager>(Obj("BossManager", root.transform));
			manager.mBoss = Add<Boss>(Obj("Boss", manager.transform, 0, 0, 2));
			manager.mBoss.mMain = Obj("BossModel", manager.mBoss.transform);
			Add<Animation>(manager.mBoss.mMain);
			manager.mPoses = new Transform[box.hitPoints.Length];
			for (int i = 0; i < box.hitPoints.Length; i++)
			{
				var id = Add<BossPosID>(box.hitPoints[i].gameObject);
				id.mID = i;
				id.mBossManager = manager;
				box.hitPoints[i].mBossPos = id;
				manager.mPoses[i] = box.hitPoints[i].transform;
			}
		}
		return root;
	}

	/// <summary>
	/// A ball: type 1 to 3, its sound on a bounce and its model's animation.
	/// </summary>
	private static GameObject Ball(int type)
	{
		var ball = Obj("NBall" + type);
		Add<Rigidbody>(ball).useGravity = false;
		Add<SphereCollider>(ball).radius = 0.5f;
		Add<effectSound>(ball).soundIndex = type - 1;
		var model = Obj("BallModel", ball.transform);
		Add<Animation>(model);
		Add<BallAnimation>(model);
		return ball;
	}

	/// <summary>
	/// A blank chapter backdrop behind the strike wall; the first four carry one moving piece each.
	/// </summary>
	private static GameObject Backdrop(int chapter)
	{
		var backdrop = Obj("sence" + chapter, null, StrikeWallPos.x, 0, -60);
		Add<Renderer>(backdrop).material = Mat("Backdrop" + chapter);
		// Chapters 5 and 6 get only the backdrop's renderer.
		if (chapter == 1)
			Add<MoveXY>(Obj("Cloud", backdrop.transform, 0, 50));
		else if (chapter == 2)
			Add<RotationZ>(Obj("Windmill", backdrop.transform, 20, 20));
		else if (chapter == 3)
			Add<RotationZEx>(Obj("Wheel", backdrop.transform, -20, 20));
		else if (chapter == 4)
			Add<ear>(Obj("Ear", backdrop.transform, 0, 40));
		return backdrop;
	}
}
