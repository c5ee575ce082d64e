// Stand-in for the Unity engine's player loop. It keeps the scene's objects and scripts, runs
// Awake, Start, Update and coroutines frame by frame at a fixed step, ends destroyed objects
// at the end of the frame and builds the next scene through the builders the player registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame here lasts one fixed step of 0.02 s times Time.timeScale, whereas Unity's
		/// frames vary in length.
		/// </summary>
		public const float FixedStep = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int building;
		static string pendingLevel;
		static long frame;

		/// <summary>Scene builders by name; Application.LoadLevel runs the one named.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>Where Debug.Log and the stand-ins write: the player's output.</summary>
		public static TextWriter Out = Console.Out;

		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }

		/// <summary>Exceptions thrown by scripts; logged, and the frame goes on, as in Unity.</summary>
		public static int Errors { get; private set; }

		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed && !g.asset);

		/// <summary>Forgets every object, scene, resource and setting: a fresh engine.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); toDestroy.Clear(); resources.Clear();
			Scenes.Clear();
			building = 0; pendingLevel = null; frame = 0; Errors = 0;
			SceneName = null; QuitRequested = false;
			Time.timeScale = 1; Time.deltaTime = 0; Time.now = 0;
			Screen.fullScreen = false;
			Input.Clear(); Input.mousePosition = Vector3.zero;
			PlayerPrefs.Forget();
			Physics.Clear();
		}

		/// <summary>Creates objects with Awake held back until all exist, as a scene load does.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) AwakenAll();
		}

		/// <summary>Makes an object and its children a prefab: kept out of the scene, never updated.</summary>
		public static GameObject MakeAsset(GameObject go)
		{
			foreach (var t in go.transform.SelfAndDescendants()) t.gameObject.asset = true;
			return go;
		}

		/// <summary>Registers what Resources.Load returns for a path; it outlives scene loads.</summary>
		public static void AddResource(string path, Object asset)
		{
			if (asset is GameObject go) { MakeAsset(go); go.kept = true; }
			resources[path] = asset;
		}

		internal static Object Resource(string path) => resources.TryGetValue(path, out var o) ? o : null;

		internal static void Register(GameObject go) => objects.Add(go);
		internal static void Register(MonoBehaviour m) => behaviours.Add(m);

		internal static void Awaken(GameObject go)
		{
			if (building > 0 || !go.activeInHierarchy) return;
			foreach (var t in go.transform.SelfAndDescendants())
				if (t.gameObject.activeInHierarchy)
					foreach (var m in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
						Awake(m);
		}

		static void AwakenAll()
		{
			foreach (var m in behaviours.ToArray())
				if (m.gameObject.activeInHierarchy) Awake(m);
		}

		static void Awake(MonoBehaviour m)
		{
			if (m.awakened || m.destroyed) return;
			m.awakened = true;
			Call(m, "Awake");
		}

		internal static void QueueDestroy(Object obj)
		{
			if (obj) toDestroy.Add(obj);
		}

		internal static void LoadLevel(string name) => pendingLevel = name;

		/// <summary>One frame: physics, Starts, Updates, coroutines, sounds, then the frame's end.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.now += Time.deltaTime;
			Physics.Step(Time.deltaTime);
			var snapshot = behaviours.ToArray();
			foreach (var m in snapshot)
				if (Runs(m) && !m.started)
				{
					m.started = true;
					if (Call(m, "Start") is IEnumerator routine) StartCoroutine(m, routine);
				}
			// Only Start and Update are called here each frame; Unity also calls FixedUpdate and
			// LateUpdate.
			foreach (var m in snapshot)
				if (Runs(m) && m.started) Call(m, "Update");
			foreach (var co in coroutines.ToArray())
				if (!co.done && co.startFrame < frame && co.owner && Time.now >= co.waitUntil && (co.waitFor == null || co.waitFor.done))
					Advance(co);
			coroutines.RemoveAll(c => c.done || !c.owner);
			foreach (var a in Objects.SelectMany(g => g.components).OfType<AudioSource>().ToArray())
				a.Tick(FixedStep);
			Input.Clear();
			EndOfFrame();
		}

		static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.awakened && m.gameObject.activeInHierarchy;

		static void EndOfFrame()
		{
			foreach (var o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingLevel != null)
			{
				var name = pendingLevel;
				pendingLevel = null;
				foreach (var go in objects.ToArray())
					if (go.transform.parent == null && !go.transform.root.gameObject.kept) DestroyNow(go);
				if (!Scenes.TryGetValue(name, out var build))
					throw new InvalidOperationException($"Level '{name}' couldn't be loaded: the player has no such scene.");
				SceneName = name;
				Build(build);
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(m => m.destroyed);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				go.transform.SetParentRaw(null);
				foreach (var t in go.transform.SelfAndDescendants().ToArray())
				{
					t.gameObject.destroyed = true;
					foreach (var c in t.gameObject.components) c.destroyed = true;
				}
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, startFrame = frame };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.waitFor = null;
			co.waitUntil = 0;
			while (co.stack.Count > 0)
			{
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(co.owner, e); co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				switch (top.Current)
				{
					case WaitForSeconds w: co.waitUntil = Time.now + w.seconds; return;
					case IEnumerator nested: co.stack.Push(nested); continue;
					case Coroutine other: co.waitFor = other; return;
					default: return;
				}
			}
			co.done = true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		static object Call(MonoBehaviour m, string name)
		{
			var method = FindMethod(m.GetType(), name);
			return method == null ? null : Invoke(m, method);
		}

		internal static object Invoke(MonoBehaviour m, MethodInfo method, params object[] args)
		{
			try { return method.Invoke(m, args); }
			catch (TargetInvocationException e) { Report(m, e.InnerException); return null; }
		}

		static void Report(MonoBehaviour m, Exception e)
		{
			Errors++;
			Out.WriteLine($"{e.GetType().Name}: {e.Message} (in {m.GetType().Name} on {m.gameObject?.name})");
			if (Environment.GetEnvironmentVariable("GAME_TRACE") != null) Out.WriteLine(e.StackTrace);
		}
	}
}
