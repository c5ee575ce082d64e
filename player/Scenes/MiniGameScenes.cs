using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The plane the bonus games' targets stand in, just in front of the backstop's face at the
	/// strike wall's place (z -14.5).
	/// </summary>
	public const float TargetZ = -13;

	/// <summary>
	/// Where target i of a bonus game stands: on the landing spot of drag i.
	/// </summary>
	public static Vector3 TargetPos(int i) => Landing(Drags[i], RightYaw, TargetZ);

	/// <summary>
	/// A bonus game: the launcher, the backstop, the game's targets under its manager, then the
	/// playing, pause, win and failed panels, MiniGameControl and MiniGameUIManager last, so that
	/// the targets' Starts run before MiniGameControl restarts them and MiniGameUIManager's Start
	/// (PlayGame) runs last. Game 1 has three hoops, game 2 five bats, game 3 four snares, game 4
	/// five snares and game 5 five reels, target i on drag i.
	/// </summary>
	private static void BuildMiniGame(int level)
	{
		Add<GameVO>(Obj("GameVO"));
		Add<GameFactory>(Obj("GameFactory"));
		var l = BuildLauncher(true);
		var backstop = Obj("Backstop", null, StrikeWallPos.x, 30, StrikeWallPos.z);
		var backCollider = Add<BoxCollider>(backstop);
		backCollider.size = new Vector3(40, 60, 1);
		backCollider.material = new PhysicMaterial("Backstop") { bounciness = 0.5f };
		Add<Renderer>(backstop).material = Mat("Backstop" + level);

		var hoops = level == 1 ? Hoops() : null;
		var cage = level == 2 ? Cage() : null;
		var lion = level == 3 || level == 4 ? Lion(level == 3 ? 4 : 5) : null;
		var reels = level == 5 ? Reels() : null;

		var p = BuildPanels(true);

		var control = Add<MiniGameControl>(Obj("MiniGameControl"));
		control.mHoopManager = hoops;
		control.mCageManager = cage;
		control.mLionManager = lion;
		control.mReelManager = reels;
		control.mNowMiniLevel = level;
		control.mUpScore = l.ScorePopup;
		control.mGunSpace = l.Gun;
		control.m_Playing_scoreShow = p.Score;
		control.mPlayingLevelShow = p.Level;
		control.bonusTxtPrefab = l.BonusTxt;
		control.mainCamera = l.Camera;
		control.iFireWork = l.FireWork;
		control.mWallEffect = l.RightWall;

		var manager = Add<MiniGameUIManager>(Obj("MiniGameUIManager"));
		manager.m_mask = p.Mask;
		manager.m_pauseUI = p.PauseUI;
		manager.m_levelUpUI = p.LevelUp;
		manager.m_control = l.Control;
		manager.m_playingUI = p.Playing;
		manager.m_failedUI = p.Failed;
		manager.m_pauseBtn = p.Pause;
		manager.m_ResultShow = p.Result;
		manager.m_BestShow = p.Best;
		manager.m_StarRule = p.Stars;
		manager.m_timeTick = p.Time;
		manager.mUIDiaglog = p.Dialog;
		manager.m_winIconText = p.WinText;
		manager.m_maxTime = 60;
		manager.mChangeBtn = p.Change.gameObject;

		var adaption = Add<MiniGameUIAdaption>(Obj("MiniGameUIAdaption"));
		adaption.pauseBtn = p.Pause.transform;
		adaption.helpBtn = p.HelpBtn.transform;
		adaption.timeCount = p.Time.transform;
		adaption.totalScoreTxt = p.Score.transform;
		adaption.levelTxt = p.Level.transform;
		adaption.changeGunBtn = p.Change.transform;
	}

	/// <summary>
	/// Game 1: three hoops on drags 0 to 2. restart drops each hoop 69 to 73 below the manager, so
	/// the manager stands 71 above the landing height and each snare is tall enough for the spread.
	/// </summary>
	private static CHoopManager Hoops()
	{
		var manager = Add<CHoopManager>(Obj("HoopManager", null, 0, TargetPos(0).y + 71, 0));
		var fire = Prefab("HoopFire", go => Add<ParticEndplay>(go));
		manager.mHoops = new GameObject[3];
		manager.mHoopsScript = new CHoop[3];
		for (int i = 0; i < 3; i++)
		{
			var p = TargetPos(i);
			var hoop = Obj("Hoop" + (i + 1), manager.transform, p.x, -71, p.z);
			Add<Animation>(hoop);
			Add<Renderer>(hoop).material = Mat("Hoop");
			var script = Add<CHoop>(hoop);
			script.ID = i;
			var snareObj = Obj("HoopSnare" + (i + 1), hoop.transform);
			script._collider = Trigger(snareObj, 4, 6);
			var snare = Add<CHoopSnare>(snareObj);
			snare.mHoop = script;
			snare.mFire = fire;
			manager.mHoops[i] = hoop;
			manager.mHoopsScript[i] = script;
		}
		return manager;
	}

	/// <summary>
	/// Game 2: five bats on drags 0 to 4, the door, and two guns at the foot of the cage.
	/// </summary>
	private static CCageManager Cage()
	{
		var manager = Add<CCageManager>(Obj("CageManager"));
		manager.mBatsScript = new CBat[5];
		for (int i = 0; i < 5; i++)
		{
			var p = TargetPos(i);
			var bat = Obj("Bat" + (i + 1), manager.transform, p.x, p.y, p.z);
			var solid = Add<BoxCollider>(bat);
			solid.size = new Vector3(4, 4, 1);
			solid.material = new PhysicMaterial("Bat") { bounciness = 0.5f };
			Add<Animation>(bat);
			Add<Renderer>(bat).material = Mat("Bat");
			manager.mBatsScript[i] = Add<CBat>(bat);
		}
		manager.mDoor = Obj("CageDoor", manager.transform, StrikeWallPos.x, 30, TargetZ + 1);
		Add<Animation>(manager.mDoor);
		Add<Renderer>(manager.mDoor).material = Mat("CageDoor");
		for (int i = 0; i < 2; i++)
		{
			var gun = Add<GunAnimation>(Obj("CageGun" + (i + 1), manager.transform, StrikeWallPos.x - 15 + i * 30, 0, TargetZ));
			var model = Obj("CageGunModel" + (i + 1), gun.transform);
			Add<Animation>(model);
			gun.mScript = Add<BallAnimation>(model);
		}
		return manager;
	}

	/// <summary>
	/// Games 3 and 4: snares on the first drags, each a trigger with the net that closes behind it.
	/// </summary>
	private static CLionManager Lion(int count)
	{
		var manager = Add<CLionManager>(Obj("LionManager"));
		manager.mSnares = new CSnareCyc[count];
		for (int i = 0; i < count; i++)
		{
			var p = TargetPos(i);
			var obj = Obj("LionSnare" + (i + 1), manager.transform, p.x, p.y, p.z);
			Trigger(obj, 4, 4);
			var snare = manager.mSnares[i] = Add<CSnareCyc>(obj);
			snare.mShowObj = Obj("LionSnareShow" + (i + 1), obj.transform);
			Add<Renderer>(snare.mShowObj).material = Mat("LionHit");
			var net = Obj("LionNet" + (i + 1), obj.transform, 0, 0, -0.5f);
			var solid = Add<BoxCollider>(net);
			solid.size = new Vector3(4, 4, 0.5f);
			solid.material = new PhysicMaterial("Net") { bounciness = 0.5f };
			Add<Snare>(net);
			Add<Animation>(net);
			Add<SnareAnimation>(net);
		}
		return manager;
	}

	/// <summary>
	/// Game 5: five reels on drags 0 to 4, their triggers wide enough to be hit at the smallest scale.
	/// </summary>
	private static CReelManager Reels()
	{
		var manager = Add<CReelManager>(Obj("ReelManager"));
		manager.mSnares = new CRellSnare[5];
		var normal = Mat("ReelNormal");
		var dead = Mat("ReelDead");
		for (int i = 0; i < 5; i++)
		{
			var p = TargetPos(i);
			var obj = Obj("Reel" + (i + 1), manager.transform, p.x, p.y, p.z);
			Trigger(obj, 6, 6);
			Add<Renderer>(obj).material = normal;
			var reel = manager.mSnares[i] = Add<CRellSnare>(obj);
			reel.mNormalMatr = normal;
			reel.mDeadMatr = dead;
		}
		return manager;
	}

	private static BoxCollider Trigger(GameObject go, float width, float height)
	{
		var trigger = Add<BoxCollider>(go);
		trigger.isTrigger = true;
		trigger.size = new Vector3(width, height, 1);
		return trigger;
	}
}
