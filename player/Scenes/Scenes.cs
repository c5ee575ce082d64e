using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the editor would have laid them out, and the object
/// kept across scenes. Art is a blank placeholder: a sprite is only its name.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		Engine.Scenes["Load"] = BuildLoad;
		Engine.Scenes["MainUI"] = BuildMainUI;
		Engine.Scenes["playball"] = BuildPlayball;
		for (int i = 1; i <= 5; i++)
		{
			int level = i;
			Engine.Scenes["MiniGame" + level] = () => BuildMiniGame(level);
		}
		Engine.Build(RegisterResources);
	}

	/// <summary>
	/// Once, GlobalData and SoundManager with its sounds, as the first scene holds them.
	/// </summary>
	public static void BuildKept()
	{
		var kept = Obj("Kept");
		var once = Add<Once>(kept);
		once.mIsIphone = true;
		once.mIsFaceBook = true;
		Add<GlobalData>(kept);
		var sound = Add<SoundManager>(kept);
		sound.MainUIBack = Sound("MainUIBack", kept.transform, 0);
		sound.BackSound = new AudioSource[6];
		for (int i = 0; i < sound.BackSound.Length; i++)
			sound.BackSound[i] = Sound("BackSound" + (i + 1), kept.transform, 0);
		sound.effectSound = new AudioSource[8];
		for (int i = 0; i < sound.effectSound.Length; i++)
			sound.effectSound[i] = Sound("Effect" + i, kept.transform, 0.5f);
	}

	private static void BuildLoad()
	{
		var load = Add<Loadscene>(Obj("Load"));
		load.pellaRaPic = Hidden(SpriteObj("pellaRaPic", null, "PellaRa"));
		load.normalPic = Hidden(SpriteObj("normalPic", null, "Loading"));
	}

	// ---- the pieces every scene is made of ----

	private static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	private static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	private static GameObject Hidden(GameObject go)
	{
		go.SetActiveRecursively(false);
		return go;
	}

	private static GameObject SpriteObj(string name, Transform parent, string spriteName, float x = 0, float y = 0)
	{
		var go = Obj(name, parent, x, y);
		Add<UISprite>(go).spriteName = spriteName;
		return go;
	}

	/// <summary>
	/// An NGUI button: a sprite with a trigger collider for the touch, and its script.
	/// </summary>
	private static T Button<T>(string name, Transform parent, string spriteName, float x = 0, float y = 0) where T : MonoBehaviour
	{
		var go = SpriteObj(name, parent, spriteName, x, y);
		Add<BoxCollider>(go).isTrigger = true;
		return Add<T>(go);
	}

	/// <summary>
	/// A number shown by digit sprites, the ones first.
	/// </summary>
	private static numberRoot Number(string name, Transform parent, int digits, float x = 0, float y = 0)
	{
		var root = Obj(name, parent, x, y);
		var number = Add<numberRoot>(root);
		number.m_Numbers = new SingleNumber[digits];
		for (int i = 0; i < digits; i++)
		{
			var digit = SpriteObj(name + "Digit" + i, root.transform, "a0", -i * 10);
			number.m_Numbers[i] = Add<SingleNumber>(digit);
		}
		return number;
	}

	private static AudioSource Sound(string name, Transform parent, float length)
	{
		var sound = Add<AudioSource>(Obj(name, parent));
		sound.length = length;
		return sound;
	}

	private static Material Mat(string name)
	{
		return new Material(name);
	}
}
