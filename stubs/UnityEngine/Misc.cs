// Stand-in for the plain parts of the Unity engine the scripts call: time, screen, input,
// saved settings, random numbers, the log, loading levels and resources, sound, animation,
// renderers and materials, cameras and GUI textures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static bool fullScreen;

		/// <summary>The player sets the screen size; the scripts only read it.</summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum KeyCode { None, Escape, F }

	/// <summary>The player's commands set these for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>
		/// A button other than 0 is never down or up here, where Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		public static void Press(float x, float y) { mousePosition = new Vector3(x, y, 0); down = true; }
		public static void Move(float x, float y) => mousePosition = new Vector3(x, y, 0);
		public static void Release() => up = true;
		public static void Key(KeyCode key) => keys.Add(key);

		internal static void Clear() { down = up = false; keys.Clear(); }
	}

	/// <summary>Saved integers in a plain text file, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (var line in File.ReadAllLines(path))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
							values[line.Substring(0, eq)] = v;
					}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Every SetInt rewrites the whole file at once, where Unity keeps changes in memory
			// until Save is called or the application quits.
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}

		internal static void Forget() => values = null;
	}

	public static class Random
	{
		public static System.Random source = new System.Random();

		/// <summary>The maximum is left out.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

		/// <summary>The maximum is kept.</summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Out.WriteLine(message);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.LoadLevel(name);
		public static void Quit() => Engine.QuitRequested = true;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.Resource(path);
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>Seconds a play lasts; 0 for music, which plays until stopped.</summary>
		public float length;
		float left;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; left = length; }
		public void Stop() => isPlaying = false;

		internal void Tick(float dt)
		{
			if (isPlaying && length > 0 && (left -= dt) <= 0) isPlaying = false;
		}
	}

	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	/// <summary>Remembers the clip it was last told to play.</summary>
	public class Animation : Behaviour
	{
		public AnimationCullingType cullingType = AnimationCullingType.BasedOnRenderers;
		public string clip;

		/// <summary>
		/// Always returns true, even for a name with no clip, where Unity returns false when the
		/// animation cannot be played.
		/// </summary>
		public bool Play(string animation) { clip = animation; return true; }
		public void CrossFade(string animation) => clip = animation;
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(string name) { this.name = name; }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			foreach (var p in source.colors) colors[p.Key] = p.Value;
		}

		/// <summary>
		/// Only fills the property table and leaves color as it was, where in Unity setting
		/// "_Color" this way also changes color.
		/// </summary>
		public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Camera : Behaviour
	{
		public static Camera mainCamera =>
			Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Camera>()
				.OrderBy(c => c.tag == "MainCamera" ? 0 : 1).FirstOrDefault();
	}
}
