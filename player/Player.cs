/*
 * Drives the game from typed commands. Start resets the engine, sends its output to the given
 * writer, builds the kept objects, asks for the "Load" scene and runs one frame. After that, each
 * Command line does one of two things: it feeds input or a click into the scene and advances
 * frames of Engine.FixedStep, or it prints state through Show. A command that touches the scene
 * always runs exactly one frame afterwards, so the next line sees its effect.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: builds the kept object and each scene in code, runs frames at the fixed
/// step and carries out the typed commands.
/// </summary>
public class Player
{
	private readonly TextWriter mOut;

	public Player(TextWriter output)
	{
		mOut = output;
	}

	public void Start(int width, int height)
	{
		Engine.Reset();
		Engine.Out = mOut;
		CloackNative.instance = new CloackNative();
		Screen.SetResolution(width, height, true);
		Scenes.Register();
		// Build holds every Awake back until all kept objects exist, then awakens them together.
		Engine.Build(Scenes.BuildKept);
		Application.LoadLevel("Load");
		Engine.Frame();
	}

	/// <summary>
	/// Carries out one command; false once the player ends.
	/// </summary>
	public bool Command(string line)
	{
		var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
			case "wait":
				if (words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
					Run((int)Math.Round(seconds / Engine.FixedStep));
				else
					mOut.WriteLine("usage: wait SECONDS");
				break;
			case "click":
				// Only a one-word name is looked up, and Find matches only an active object whose
				// name is exactly that word.
				var button = words.Length == 2 ? GameObject.Find(words[1]) : null;
				if (button == null)
				{
					mOut.WriteLine("no button shows under that name: " + string.Join(" ", words.Skip(1)));
					break;
				}
				// OnClick is called on every script of that object that has one; an object with no
				// such script is not an error.
				button.SendMessage("OnClick");
				Run(1);
				break;
			case "press":
			case "move":
				if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
				{
					mOut.WriteLine("usage: " + words[0] + " X Y");
					break;
				}
				if (words[0] == "press")
					Input.Press(x, y);
				else
					Input.Move(x, y);
				Run(1);
				break;
			case "release":
				Input.Release();
				Run(1);
				break;
			case "key":
				if (words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key) && key != KeyCode.None)
				{
					Input.Key(key);
					Run(1);
				}
				else
					mOut.WriteLine("usage: key Escape|F");
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				mOut.WriteLine("unknown command: " + words[0] + " (wait, click, press, move, release, key, show, quit)");
				break;
		}
		// The game asking to quit also ends the command loop.
		return !Engine.QuitRequested;
	}

	private void Run(int frames)
	{
		// Stops early once a frame sets QuitRequested, so a long wait does not run past the end.
		for (int i = 0; i < frames && !Engine.QuitRequested; i++)
			Engine.Frame();
	}

	/// <summary>
	/// The scene, every sprite that shows (a number's digits read together), the sounds playing,
	/// full screen and time scale.
	/// </summary>
	public void Show()
	{
		mOut.WriteLine("scene " + Engine.SceneName);
		foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			var number = (numberRoot)go.GetComponent(typeof(numberRoot));
			if (number != null)
				mOut.WriteLine("number " + go.name + " " + ReadNumber(number));
			var sprite = (UISprite)go.GetComponent(typeof(UISprite));
			var parent = go.transform.parent;
			// Digit sprites inside a number are skipped here, since the number line above already
			// shows them.
			if (sprite != null && (parent == null || parent.GetComponent(typeof(numberRoot)) == null))
				mOut.WriteLine("sprite " + go.name + " " + sprite.spriteName);
		}
		foreach (var sound in Engine.Objects.SelectMany(g => g.GetComponents(typeof(AudioSource))).Cast<AudioSource>().Where(a => a.isPlaying))
			mOut.WriteLine("playing " + sound.name);
		mOut.WriteLine("fullscreen " + (Screen.fullScreen ? "on" : "off"));
		mOut.WriteLine("timescale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The digits sit least significant first; leading zeros are dropped.
	/// </summary>
	private static string ReadNumber(numberRoot number)
	{
		// Each digit is its sprite name minus as many leading characters as _fName has. Digits
		// stored 7, 2, 0 reverse to 027 and trim to 27; all zeros trim to nothing and give 0.
		var digits = number.m_Numbers.Reverse()
			.Select(n => ((UISprite)n.GetComponent(typeof(UISprite))).spriteName.Substring(n._fName.Length));
		var text = string.Concat(digits).TrimStart('0');
		return text.Length == 0 ? "0" : text;
	}
}
