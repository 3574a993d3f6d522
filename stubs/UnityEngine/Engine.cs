// Stand-in for the Unity player loop: the scene's objects, Awake/OnEnable/Start/Update/OnDisable,
// coroutines and Invoke in scaled time, Time and Input. Engine is the host-facing part: it loads
// and unloads the scene, runs frames, feeds touches and keys, and keeps the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static bool down, held, up;
		internal static KeyCode keyUp;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 can ever be pressed here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		/// <summary>
		/// At most one key can be released per frame, unlike Unity, which tracks every key.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == keyUp; }
	}

	public static class Engine
	{
		/// <summary>
		/// Length of one frame in seconds before Time.timeScale.
		/// </summary>
		public const float FrameStep = 1f / 30f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Collider2D> colliders = new List<Collider2D>();
		internal static List<Animator> animators = new List<Animator>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static int invokeOrder;
		internal static bool loaded;

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
			internal int order;
		}

		/// <summary>Every line written by Debug.Log, print, Application.OpenURL and Quit.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Names of the clips that played unmuted, in order.</summary>
		public static readonly List<string> Sounds = new List<string>();
		/// <summary>Packages the phone stand-in reports as installed.</summary>
		public static readonly List<string> InstalledPackages = new List<string>();
		public static bool QuitRequested;
		public static event Action Unloaded;

		/// <summary>Destroys everything and resets time, input, resources and the log.</summary>
		public static void Unload()
		{
			loaded = false;
			foreach (GameObject go in objects.ToArray())
				go.MarkDestroyed();
			objects.Clear();
			scripts.Clear();
			colliders.Clear();
			animators.Clear();
			coroutines.Clear();
			invokes.Clear();
			Resources.assets.Clear();
			Log.Clear();
			Sounds.Clear();
			QuitRequested = false;
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.down = Input.held = Input.up = false;
			Input.keyUp = KeyCode.None;
			Input.mousePosition = Vector3.zero;
			Social.Active = null;
			if (Unloaded != null)
				Unloaded();
		}

		/// <summary>Wakes the scene that was built: Awake on every active object, then OnEnable.</summary>
		public static void Load()
		{
			loaded = true;
			Activate(objects.ToArray());
		}

		/// <summary>Turns a built hierarchy into a prefab: a template that never runs.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (GameObject go in root.Hierarchy())
			{
				go.template = true;
				objects.Remove(go);
				foreach (Component c in go.components)
				{
					scripts.Remove(c as MonoBehaviour);
					colliders.Remove(c as Collider2D);
					animators.Remove(c as Animator);
				}
			}
			return root;
		}

		public static void AddResource(string path, Object asset)
		{
			Resources.assets.Add(new KeyValuePair<string, Object>(path, asset));
		}

		public static void LoadPrefs(string file)
		{
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.LastIndexOf('=');
				int value;
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), out value))
					PlayerPrefs.SetInt(line.Substring(0, eq), value);
			}
		}

		public static void SavePrefs(string file)
		{
			File.WriteAllLines(file, PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>Components of type T on active objects, in creation order.</summary>
		public static IEnumerable<T> Visible<T>()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T)
							yield return (T)(object)c;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++)
				Frame();
		}

		/// <summary>Runs frames for this many seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			Frames((int)Math.Round(seconds / FrameStep));
		}

		public static void Press(Vector2 world)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(world);
			Input.down = Input.held = true;
			Frame();
		}

		public static void Move(Vector2 world)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(world);
			Frame();
		}

		public static void Release(Vector2 world)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(world);
			Input.held = false;
			Input.up = true;
			Frame();
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
		}

		public static void Frame()
		{
			Time.frameCount++;
			// Every frame lasts exactly FrameStep scaled by timeScale, unlike Unity, where
			// deltaTime follows the real frame time.
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour mb in scripts.ToArray())
			{
				if (mb.live && !mb.started)
				{
					mb.started = true;
					mb.Send("Start");
				}
			}
			Physics2D.Step();
			// Only OnMouseDown is sent, and only on a press; Unity also sends OnMouseUp,
			// OnMouseDrag, OnMouseEnter and the others.
			if (Input.down)
			{
				Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				if (hit != null)
					hit.gameObject.SendMessage("OnMouseDown");
			}
			foreach (MonoBehaviour mb in scripts.Where(s => s.live && s.started).ToArray())
			{
				if (mb.live)
					mb.CallUpdate();
			}
			foreach (Invocation call in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.order).ToArray())
			{
				if (!invokes.Remove(call))
					continue;
				if (call.owner.gameObject.activeInHierarchy)
					call.owner.Send(call.method);
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && co.steppedFrame < Time.frameCount && Ready(co))
					Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Animator animator in animators.ToArray())
				animator.Advance(Time.deltaTime);

			Input.down = Input.up = false;
			Input.keyUp = KeyCode.None;
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitFor is WaitForSeconds)
				return Time.time >= co.resumeAt;
			WWW www = co.waitFor as WWW;
			if (www != null)
				www.Finish();
			return true;
		}

		/// <summary>Runs a coroutine to its next yield and records what it waits for.</summary>
		internal static void Step(Coroutine co)
		{
			co.steppedFrame = Time.frameCount;
			while (co.routines.Count > 0)
			{
				IEnumerator routine = co.routines.Peek();
				bool more;
				try
				{
					more = routine.MoveNext();
				}
				catch (Exception e)
				{
					LogException(co.owner.GetType().Name + " coroutine", e);
					co.done = true;
					return;
				}
				if (!more)
				{
					co.routines.Pop();
					continue;
				}
				object wait = routine.Current;
				if (wait is IEnumerator)
				{
					co.routines.Push((IEnumerator)wait);
					continue;
				}
				co.waitFor = wait;
				if (wait is WaitForSeconds)
					co.resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
				return;
			}
			co.done = true;
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour)
				scripts.Add((MonoBehaviour)c);
			else if (c is Collider2D)
				colliders.Add((Collider2D)c);
			else if (c is Animator)
				animators.Add((Animator)c);
		}

		internal static void Activate(params GameObject[] roots)
		{
			List<Component> all = new List<Component>();
			foreach (GameObject root in roots)
				foreach (GameObject go in root.Hierarchy())
					if (go.activeInHierarchy)
						all.AddRange(go.components);
			Wake(all.Distinct().ToList());
		}

		/// <summary>Awake on each behaviour that never had it, then OnEnable on the enabled ones.</summary>
		internal static void Wake(List<Component> components)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>())
			{
				if (!mb.awoken && mb.gameObject.activeInHierarchy)
				{
					mb.awoken = true;
					mb.Send("Awake");
				}
			}
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>())
			{
				if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy)
					mb.SetLive(true);
			}
		}

		/// <summary>OnDisable down the hierarchy; its coroutines stop.</summary>
		internal static void Deactivate(GameObject root)
		{
			foreach (GameObject go in root.Hierarchy().ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null)
						continue;
					mb.SetLive(false);
					foreach (Coroutine co in coroutines)
						if (ReferenceEquals(co.owner, mb))
							co.done = true;
				}
			}
		}

		internal static void LogException(string where, Exception e)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + " " + at);
		}
	}
}
