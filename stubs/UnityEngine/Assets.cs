// Stand-in for Unity's renderers, sprites, textures, sounds, the Animator with its controllers and
// animation events, and Resources (assets the host registered under a path).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture2D : Object
	{
		internal byte[] data;
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		/// <summary>
		/// Pivot and pixelsPerUnit are ignored here, unlike Unity, where they set the sprite's
		/// origin and world size.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public void Play()
		{
			Record(clip);
		}

		public void PlayOneShot(AudioClip one)
		{
			Record(one);
		}

		void Record(AudioClip played)
		{
			// A muted source records nothing here, while Unity still plays it silently.
			if (!mute && played != null)
				Engine.Sounds.Add(played.name);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;

		public AnimationEvent(float time, string functionName)
		{
			this.time = time;
			this.functionName = functionName;
		}
	}

	/// <summary>
	/// Holds, for each value of the animator's "state" parameter, a clip: its length and the
	/// events it sends.
	/// </summary>
	public class RuntimeAnimatorController : Object
	{
		internal class Clip
		{
			internal float length;
			internal bool loop;
			internal AnimationEvent[] events;
		}

		internal Dictionary<int, Clip> clips = new Dictionary<int, Clip>();

		public RuntimeAnimatorController AddClip(int state, float length, bool loop, params AnimationEvent[] events)
		{
			clips[state] = new Clip { length = length, loop = loop, events = events };
			return this;
		}
	}

	public class Animator : Behaviour
	{
		RuntimeAnimatorController _controller;
		Dictionary<string, int> parameters = new Dictionary<string, int>();
		float clipTime;

		public float speed = 1f;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return _controller; }
			set
			{
				if (!ReferenceEquals(value, _controller))
					clipTime = 0;
				_controller = value;
			}
		}

		public void SetInteger(string name, int value)
		{
			int old;
			if (parameters.TryGetValue(name, out old) && old == value)
				return;
			parameters[name] = value;
			// Setting a new "state" restarts the clip at once, while Unity only changes the
			// parameter and lets the controller's transitions decide.
			if (name == "state")
				clipTime = 0;
		}

		int GetInteger(string name)
		{
			int value;
			parameters.TryGetValue(name, out value);
			return value;
		}

		internal override void OnCloned()
		{
			parameters = new Dictionary<string, int>(parameters);
		}

		/// <summary>Plays the clip of the current state and sends the events it passes.</summary>
		internal void Advance(float deltaTime)
		{
			RuntimeAnimatorController.Clip clip;
			if (_controller == null || !enabled || !go.activeInHierarchy || !_controller.clips.TryGetValue(GetInteger("state"), out clip))
				return;
			int state = GetInteger("state");
			float from = clipTime;
			clipTime += deltaTime * speed;
			foreach (AnimationEvent e in clip.events)
			{
				if (e.time > from && e.time <= clipTime)
				{
					go.SendMessage(e.functionName);
					if (GetInteger("state") != state || clipTime == 0)
						return;
				}
			}
			if (clipTime >= clip.length)
				clipTime = clip.loop ? clipTime - clip.length : clip.length;
		}
	}

	public static class Resources
	{
		internal static List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

		public static Object Load(string path)
		{
			return assets.Where(a => a.Key == path).Select(a => a.Value).FirstOrDefault();
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return assets.Where(a => a.Key == path || a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
		}
	}
}
