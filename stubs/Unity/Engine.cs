// Stand-in for the Unity engine: the player loop (life cycle, coroutines, scenes, resources, input)
// that Unity runs, driven here by the host and the tests: register scenes and assets, run frames,
// tap or drag at an object, pause, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Engine
	{
		public const float FrameTime = 0.02f;

		private class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public int frame;

			public double until;
		}

		internal static List<GameObject> objects = new List<GameObject>();

		internal static List<Object> destroyQueue = new List<Object>();

		/// <summary>
		/// Tweens and the like: called once a frame until they return false.
		/// </summary>
		internal static List<Func<bool>> tickers = new List<Func<bool>>();

		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		internal static string nextScene;

		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		private static List<MonoBehaviour> pending = new List<MonoBehaviour>();

		private static List<Routine> routines = new List<Routine>();

		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		private static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		private static int building;

		private static int frame;

		private static double clock;

		private static GameObject hover;

		public static string SceneName { get; private set; }

		/// <summary>
		/// The active objects, each root followed by its children.
		/// </summary>
		public static List<GameObject> ActiveObjects
		{
			get
			{
				List<Transform> found = new List<Transform>();
				foreach (GameObject root in objects.FindAll(go => go.transform.parent == null))
				{
					Collect(root.transform, found, false);
				}
				return found.ConvertAll(t => t.gameObject);
			}
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			assets[path] = new GameObject(path, build);
		}

		public static void RegisterAsset(string path, Object asset)
		{
			assets[path] = asset;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
			{
				Frame();
			}
		}

		/// <summary>
		/// Start, Update, coroutines and tweens, then the end of the frame: destroys, then a scene load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			clock += FrameTime;
			Time.deltaTime = FrameTime;
			Time.time = (float)clock;
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Live(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Live(b) && b.started)
				{
					Send(b, "Update");
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				WWW www = r.body.Current as WWW;
				if (routines.Contains(r) && r.frame != frame && clock >= r.until && (www == null || www.isDone))
				{
					Advance(r);
				}
			}
			foreach (Func<bool> ticker in tickers.ToArray())
			{
				if (!ticker())
				{
					tickers.Remove(ticker);
				}
			}
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				Kill(o);
			}
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.transform.parent == null && !go.kept)
					{
						Kill(go);
					}
				}
				SceneName = name;
				Build<object>(delegate
				{
					scenes[name]();
					return null;
				});
			}
			Input.down = Input.up = false;
		}

		/// <summary>
		/// A touch on an object: OnMouseExit to the one the pointer was on, OnMouseEnter and OnMouseDown,
		/// then the next frame OnMouseUp; Input reports the button down, then up, at the same place.
		/// </summary>
		public static void Tap(GameObject target)
		{
			Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Drag(centre, centre, target);
		}

		/// <summary>
		/// Presses at one point (on target, if any), moves and releases at another three frames later.
		/// </summary>
		public static void Drag(Vector3 from, Vector3 to, GameObject target = null)
		{
			Input.mousePosition = from;
			Input.down = true;
			if (hover != null && hover != target)
			{
				SendAll(hover, "OnMouseExit");
			}
			if (target != null && hover != target)
			{
				SendAll(target, "OnMouseEnter");
			}
			hover = target;
			if (target != null)
			{
				SendAll(target, "OnMouseDown");
			}
			Frame();
			if (from.x != to.x || from.y != to.y)
			{
				Frame();
				Input.mousePosition = to;
				Frame();
			}
			Input.up = true;
			if (target != null)
			{
				SendAll(target, "OnMouseUp");
			}
			Frame();
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.awoken)
				{
					Send(b, "OnApplicationPause", paused);
				}
			}
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.awoken)
				{
					Send(b, "OnApplicationQuit");
				}
			}
		}

		/// <summary>
		/// Destroys every object, kept ones too, and drops what waits, for a new start in the same process.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Kill(go);
				}
			}
			routines.Clear();
			tickers.Clear();
			destroyQueue.Clear();
			pending.Clear();
			nextScene = null;
			hover = null;
		}

		/// <summary>
		/// Objects made while building get Awake and OnEnable once all are made and their fields set.
		/// </summary>
		internal static T Build<T>(Func<T> make)
		{
			building++;
			T made;
			try
			{
				made = make();
			}
			finally
			{
				building--;
			}
			if (building == 0)
			{
				MonoBehaviour[] woken = pending.ToArray();
				pending.Clear();
				foreach (MonoBehaviour b in woken)
				{
					if (!b.destroyed && b.gameObject.activeInHierarchy)
					{
						Toggle(b, true);
					}
				}
			}
			return made;
		}

		internal static void Attach(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (building > 0)
			{
				pending.Add(b);
			}
			else if (b.gameObject.activeInHierarchy)
			{
				Toggle(b, true);
			}
		}

		internal static void Toggle(MonoBehaviour b, bool on)
		{
			if (on && building == 0)
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				if (b.gameObject.activeInHierarchy)
				{
					Send(b, "OnEnable");
				}
			}
			else if (!on && b.awoken)
			{
				Send(b, "OnDisable");
				routines.RemoveAll(r => r.owner == b);
			}
		}

		internal static void Collect<T>(Transform t, List<T> found, bool all)
		{
			if (!all && !t.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in t.gameObject.components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}
			foreach (Transform child in t.children)
			{
				Collect(child, found, all);
			}
		}

		/// <summary>
		/// Runs to the first yield at once; stops when the object is deactivated or destroyed.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		private static void Advance(Routine r)
		{
			bool more = false;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = (wait == null) ? 0 : (clock + wait.seconds - 1e-6);
		}

		private static void Kill(Object o)
		{
			GameObject go = o as GameObject;
			if (o.destroyed || (object)go == null)
			{
				o.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Kill(child.gameObject);
			}
			bool wasActive = go.activeInHierarchy;
			foreach (Component c in go.components)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null && b.awoken)
				{
					if (wasActive)
					{
						Send(b, "OnDisable");
					}
					Send(b, "OnDestroy");
				}
				c.destroyed = true;
				behaviours.Remove(b);
			}
			go.destroyed = true;
			objects.Remove(go);
			routines.RemoveAll(r => r.owner.destroyed);
			if (go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
		}

		private static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void SendAll(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null && b.awoken)
				{
					Send(b, message);
				}
			}
		}

		/// <summary>
		/// Calls the behaviour's method of that name, private ones too; as in Unity, an exception is logged
		/// and the frame goes on.
		/// </summary>
		private static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Tuple<Type, string> key = Tuple.Create(b.GetType(), message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(b, (method.GetParameters().Length == 0) ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}
}
