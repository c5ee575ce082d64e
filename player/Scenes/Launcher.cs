using UnityEngine;

/// <summary>
/// The launcher the level and the bonus games share: the gun on its frame, the bounce walls it
/// aims at, the rack of waiting balls, the stick, and where a drag of the stick sends a ball.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The gun frame's place; the bounce walls stand 25 units away at its two yaws.
	/// </summary>
	public static readonly Vector3 GunPos = new Vector3(20, 30, 20);

	public const float RightYaw = 40;

	public const float LeftYaw = -37;

	public const float WallDistance = 25;

	/// <summary>
	/// The strike wall stands at (33, 0, -15); its face's front is at z -14.5.
	/// </summary>
	public static readonly Vector3 StrikeWallPos = new Vector3(33, 0, -15);

	public const float StrikeFaceZ = -14.5f;

	/// <summary>
	/// The stick's rest point in screen units, and in pixels on the default screen.
	/// </summary>
	public const float StickX = 0.15f;

	public const float StickY = 0.2f;

	/// <summary>
	/// The five drags of the stick, in pixels from its rest point, that the targets are laid on.
	/// </summary>
	public static readonly Vector3[] Drags =
	{
		new Vector3(0, 0), new Vector3(-30, 0), new Vector3(20, 0), new Vector3(0, -40), new Vector3(0, 50)
	};

	public class Launcher
	{
		public GameObject Game;
		public Camera Camera;
		public GameObject Frame;
		public GunSpace Gun;
		public GameObject AimRay;
		public GameObject RightWallRoot;
		public BounceWallEffect RightWall;
		public GameObject LeftWallRoot;
		public BounceWallEffect LeftWall;
		public GameObject Control;
		public Transform FireWork;
		public GameObject BonusTxt;
		public UpSocre ScorePopup;
	}

	/// <summary>
	/// Where the middle of the bounce wall stands for a frame yaw.
	/// </summary>
	public static Vector3 WallPos(float yaw)
	{
		return GunPos + Quaternion.Euler(0, yaw, 0) * new Vector3(0, 0, WallDistance);
	}

	/// <summary>
	/// The bounce wall's facing: the mirror that sends a straight shot to the strike wall's middle.
	/// </summary>
	public static Vector3 WallNormal(float yaw)
	{
		var wall = WallPos(yaw);
		var toStrike = new Vector3(StrikeWallPos.x, GunPos.y, StrikeFaceZ) - wall;
		var n = toStrike.normalized - (wall - GunPos).normalized;
		return n.normalized;
	}

	/// <summary>
	/// Where a ball fired after a drag of (dx, dy) pixels lands on the strike wall's face, as the
	/// gun turns for it (GunSpace.pressDownAndMove with its limits) and the wall mirrors it.
	/// </summary>
	public static Vector3 Landing(Vector3 drag, float yaw, float planeZ)
	{
		float ax = System.Math.Clamp(drag.x, -40, 25);
		float ay = System.Math.Clamp(drag.y, -45, 80);
		var turn = Quaternion.Euler(0, yaw, 0) * Quaternion.Euler(ay * 0.3f, ax * 0.3f, 0);
		var dir = turn * Vector3.forward;
		var from = GunPos + turn * new Vector3(0, 0, 2);
		var n = WallNormal(yaw);
		var wall = WallPos(yaw);
		var hit = from + dir * (Vector3.Dot(wall - from, n) / Vector3.Dot(dir, n));
		var back = dir - n * (2 * Vector3.Dot(dir, n));
		return hit + back * ((planeZ - hit.z) / back.z);
	}

	private static Launcher BuildLauncher(bool miniGame)
	{
		var l = new Launcher();
		l.Game = Obj("Game");
		var cameraObj = Obj("Main Camera", null, GunPos.x - 6, GunPos.y + 4, GunPos.z - 8);
		cameraObj.tag = "MainCamera";
		cameraObj.transform.LookAt(WallPos(RightYaw));
		l.Camera = Add<Camera>(cameraObj);

		l.FireWork = Prefab("FireWork", go => Add<ParticEndplay>(go)).transform;
		l.BonusTxt = Prefab("BonusTxt", go =>
		{
			ScoreTxt(go);
			Add<Board>(go);
		});
		l.ScorePopup = ScoreTxt(Obj("ScorePopup"));

		l.Frame = Obj("GunFrame", null, GunPos.x, GunPos.y, GunPos.z);
		l.Frame.transform.localRotation = Quaternion.Euler(0, RightYaw, 0);
		Add<GunFrameInit>(l.Frame);
		var gunObj = Obj("Gun", l.Frame.transform);
		l.Gun = Add<GunSpace>(gunObj);
		Add<GunStraightCollider>(gunObj);
		l.Gun.mIsMiniGame = miniGame;
		l.Gun.m_ballStartPos = Obj("BallStartPos", gunObj.transform, 0, 0, 2);
		l.Gun.m_ballStraightTargetPos = Obj("GunStraightPos", gunObj.transform, 0, 0, WallDistance);
		l.Gun.m_ballPos = new[] { Obj("BallRack", null, -20, 0, 0).transform };
		l.Gun.iFireWork = l.FireWork;
		l.AimRay = Obj("AimRay", gunObj.transform, 0, 0, 3);
		l.AimRay.transform.localRotation = Quaternion.Euler(0, 180, 0);
		Add<Ray>(l.AimRay);

		l.RightWallRoot = Obj("BWall", null, 0, miniGame ? 0 : 80, 0);
		// A bonus game has no GameStateControl to pick the wall in play, so its one wall keeps the
		// ids at 0, which match.
		l.RightWall = BounceWall("bounceWall", l.RightWallRoot.transform, RightYaw, miniGame ? 0 : 1, l);
		if (!miniGame)
		{
			Add<BounceWall>(l.RightWallRoot);
			l.LeftWallRoot = Obj("LeftWall", null, 0, 80, 0);
			l.LeftWall = BounceWall("bounceWallLeft", l.LeftWallRoot.transform, LeftYaw, 2, l);
		}

		l.Control = Obj("Control");
		var stickBase = Obj("StickBase", l.Control.transform, StickX, StickY);
		var back = Add<GUITexture>(Obj("StickBack", l.Control.transform, StickX, StickY));
		var stick = Obj("Stick", l.Control.transform, StickX, StickY);
		Add<GUITexture>(stick);
		if (miniGame)
		{
			var control = Add<MiniControl>(stick);
			control.m_buttomObj = stickBase;
			control.m_gunObject = gunObj;
			control.backRoll = back;
		}
		else
		{
			var control = Add<MyC1>(stick);
			control.m_buttomObj = stickBase;
			control.m_gunObject = gunObj;
			control.backRoll = back;
		}
		return l;
	}

	/// <summary>
	/// A bounce wall standing at the yaw's place and facing the mirror way, with its six looks.
	/// </summary>
	private static BounceWallEffect BounceWall(string name, Transform root, float yaw, int id, Launcher l)
	{
		var pos = WallPos(yaw);
		var wallObj = Obj(name, root, pos.x, GunPos.y, pos.z);
		wallObj.transform.LookAt(wallObj.transform.position + WallNormal(yaw));
		wallObj.tag = "Walls";
		Add<BoxCollider>(wallObj).size = new Vector3(16, 30, 1);
		var wall = Add<BounceWallEffect>(wallObj);
		wall.mSelfID = id;
		wall.mgunSpace = l.Gun;
		wall.mRay = l.AimRay;
		wall.mWall = Obj(name + "Look", wallObj.transform);
		Add<Renderer>(wall.mWall).material = Mat("WallLook");
		wall.mLine = Obj(name + "Line", wallObj.transform);
		Add<Renderer>(wall.mLine).material = Mat("AimLine");
		wall.Ipartic = Prefab("HitSpark", go => Add<ParticEndplay>(go)).transform;
		wall.Mark2 = Prefab("AimMark", go => Add<Renderer>(go).material = Mat("AimMark"));
		wall.mMaterialList = new Material[6];
		wall.mPhysicMaterialList = new PhysicMaterial[6];
		wall.mMarkMaterialList = new Material[6];
		wall.mColorList = new Color[6];
		for (int i = 0; i < 6; i++)
		{
			wall.mMaterialList[i] = Mat("Wall" + (i + 1));
			wall.mPhysicMaterialList[i] = new PhysicMaterial("Bounce" + (i + 1)) { bounciness = 1 };
			wall.mMarkMaterialList[i] = Mat("Mark" + (i + 1));
			wall.mColorList[i] = new Color(1, 1 - i * 0.15f, i * 0.15f);
		}
		wallObj.collider.material = wall.mPhysicMaterialList[0];
		return wall;
	}

	/// <summary>
	/// A score pop-up: a child that shows one of seven score pictures.
	/// </summary>
	private static UpSocre ScoreTxt(GameObject go)
	{
		var up = Add<UpSocre>(go);
		up.mChild = Obj(go.name + "Picture", go.transform);
		Add<Renderer>(up.mChild);
		up.mScores = new Material[7];
		for (int i = 0; i < 7; i++)
			up.mScores[i] = Mat("Score" + (i + 1) * 100);
		return up;
	}

	/// <summary>
	/// A prefab: built, then kept out of the scene so that it never updates.
	/// </summary>
	private static GameObject Prefab(string name, System.Action<GameObject> build)
	{
		var go = Obj(name);
		build(go);
		return Engine.MakeAsset(go);
	}
}
