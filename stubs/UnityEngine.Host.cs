// Stand-in for the Unity engine's running part (frames, scenes, coroutines, messages) and its static services (Time, Input, Application, Screen, Debug); not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host program calls: it registers scene builders, loads a scene and runs frames.</summary>
	public static class Host
	{
		public static int screenWidth = 1024;
		public static int screenHeight = 768;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> toLoad = new List<string>();
		static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		static bool clearScene;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		/// <summary>Empties the scene, the time and the input, as at the program's start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.inScene = false;
			}
			objects.Clear();
			toLoad.Clear();
			doomed.Clear();
			routines.Clear();
			clearScene = false;
			frame = 0;
			Physics.Reset();
			Input.Reset();
		}

		/// <summary>Loads the scene of that name at the start of the next frame, beside the others or in their place.</summary>
		public static void Load(string name, bool additive)
		{
			clearScene |= !additive;
			toLoad.Add(name);
		}

		/// <summary>Takes an object and its children out of the scene, to serve as a prefab for Instantiate.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform)
			{
				MakePrefab(child.gameObject);
			}
			return go;
		}

		internal static void Add(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static void Destroy(GameObject go) => doomed.Add(go);

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
			{
				Frame();
			}
		}

		/// <summary>Runs one frame: scene loads, Start, Update, coroutines, physics, then the objects destroyed during it go.</summary>
		public static void Frame()
		{
			frame++;
			// A scene loaded in place of the others removes them first, which is the end of the frame that asked for it.
			foreach (GameObject go in clearScene ? objects.ToList() : new List<GameObject>())
			{
				Remove(go);
			}
			clearScene = false;
			foreach (string scene in toLoad.ToList())
			{
				toLoad.Remove(scene);
				Console.WriteLine("Scene loaded: " + scene);
				scenes[scene]();
			}
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.started))
			{
				if (b.gameObject.inScene && b.gameObject.components.Contains(b))
				{
					Call(b, "Update");
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (routines.Contains(r) && r.frame != frame && Time.time + 1e-4 >= r.resumeAt && !Step(r))
				{
					routines.Remove(r);
				}
			}
			Physics.Step();
			foreach (GameObject go in doomed)
			{
				go.transform.parent?.children.Remove(go.transform);
				Remove(go);
			}
			doomed.Clear();
			routines.RemoveAll(r => !r.owner.gameObject.inScene);
			Input.EndFrame();
		}

		static void Remove(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform)
			{
				Remove(child.gameObject);
			}
		}

		static bool Step(Routine r)
		{
			if (!Invoke(() => r.body.MoveNext()))
			{
				return false;
			}
			r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			r.frame = frame;
			return true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var r = new Routine { owner = owner, body = body, name = name };
			if (body != null && Step(r))
			{
				routines.Add(r);
			}
			return new Coroutine();
		}

		internal static void StopRoutines(MonoBehaviour owner, string name) => routines.RemoveAll(r => r.owner == owner && r.name == name);

		static MethodInfo Method(Type type, string name, bool withArgument)
		{
			if (!methods.TryGetValue((type, name, withArgument), out MethodInfo m))
			{
				var all = new List<MethodInfo>();
				for (Type t = type; t != null; t = t.BaseType)
				{
					all.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1));
				}
				m = all.FirstOrDefault(x => x.GetParameters().Length == (withArgument ? 1 : 0)) ?? all.FirstOrDefault(x => x.GetParameters().Length == 0);
				methods[(type, name, withArgument)] = m;
			}
			return m;
		}

		internal static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name, false);
			return m == null ? null : Invoke(() => m.Invoke(b, null));
		}

		/// <summary>Calls the method of that name on every component of the object that has it; a coroutine method runs as one.</summary>
		public static void Send(GameObject go, string name, object argument, bool withArgument)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Method(b.GetType(), name, withArgument);
				if (m != null && Invoke(() => m.Invoke(b, m.GetParameters().Length == 1 ? new[] { argument } : null)) is IEnumerator routine)
				{
					StartRoutine(b, routine, null);
				}
			}
		}

		// As in the engine, a script's exception is printed and the frame goes on.
		static T Invoke<T>(Func<T> call)
		{
			try
			{
				return call();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException t ? t.InnerException : e;
				Console.Error.WriteLine(inner.GetType().Name + ": " + inner.Message + Environment.NewLine + inner.StackTrace);
				return default;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime => 1f / 60f;
		public static float time => (float)(Host.frame / 60.0);
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The player's state, set by the host between frames.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static readonly List<Touch> touches = new List<Touch>();

		/// <summary>Holds or releases a key; the frame after it is first held sees it as just pressed.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (!down)
			{
				held.Remove(key);
			}
			else if (held.Add(key))
			{
				pressed.Add(key);
			}
		}

		internal static void EndFrame() => pressed.Clear();

		internal static void Reset()
		{
			held.Clear();
			pressed.Clear();
			touches.Clear();
			mouseButton = false;
		}

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static bool GetMouseButton(int button) => button == 0 && mouseButton;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	/// <summary>Calls that leave the game print one line each and do nothing else.</summary>
	public static class Application
	{
		public static void ExternalCall(string functionName, params object[] args) => Console.WriteLine("ExternalCall: " + functionName);
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		public static void LoadLevel(string name) => Host.Load(name, false);
		public static void LoadLevelAdditiveAsync(string name) => Host.Load(name, true);
	}

	public static class Screen
	{
		static bool full;

		public static bool fullScreen
		{
			get => full;
			set
			{
				full = value;
				Console.WriteLine("Screen.fullScreen: " + value);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
	}
}
