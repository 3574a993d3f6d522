// Stand-in for Unity's 2D physics queries and triggers (Collider2D, BoxCollider2D, Physics2D) and
// the orthographic Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only BoxCollider2D reports bounds, so any other collider type never contains a point or
	/// overlaps anything. Boxes stay axis-aligned because rotation is ignored, unlike Unity.
	/// </summary>
	public class Collider2D : Behaviour
	{
		internal bool Live { get { return enabled && !destroyed && go.activeInHierarchy; } }

		internal virtual bool Bounds(out Vector2 min, out Vector2 max)
		{
			min = max = (Vector2)transform.position;
			return false;
		}

		internal bool Contains(Vector2 p)
		{
			Vector2 min, max;
			return Bounds(out min, out max) && p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector2 min, max, omin, omax;
			if (!Bounds(out min, out max) || !other.Bounds(out omin, out omax))
				return false;
			return min.x <= omax.x && max.x >= omin.x && min.y <= omax.y && max.y >= omin.y;
		}

		internal bool ReceivesTriggers()
		{
			foreach (Component c in go.components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.Has("OnTriggerEnter2D"))
					return true;
			}
			return false;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override bool Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 centre = transform.position + Vector3.Scale(scale, offset);
			float hx = Math.Abs(size.x * scale.x) / 2, hy = Math.Abs(size.y * scale.y) / 2;
			min = new Vector2(centre.x - hx, centre.y - hy);
			max = new Vector2(centre.x + hx, centre.y + hy);
			return true;
		}
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static IEnumerable<Collider2D> At(Vector2 point)
		{
			return Engine.colliders.Where(c => c.Live && c.Contains(point)).OrderBy(c => c.transform.position.z);
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return At(point).FirstOrDefault();
		}

		public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results)
		{
			int n = 0;
			foreach (Collider2D c in At(point))
			{
				if (n == results.Length)
					break;
				results[n++] = c;
			}
			return n;
		}

		/// <summary>
		/// Sends OnTriggerEnter2D to both objects of each pair of colliders that begin to overlap.
		/// </summary>
		internal static void Step()
		{
			// Unlike Unity, no isTrigger flag or Rigidbody2D is needed, and only enter events are
			// sent, never OnTriggerStay2D or OnTriggerExit2D.
			Collider2D[] live = Engine.colliders.Where(c => c.Live).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
			bool[] receives = live.Select(c => c.ReceivesTriggers()).ToArray();
			for (int i = 0; i < live.Length; i++)
			{
				for (int j = i + 1; j < live.Length; j++)
				{
					if (!(receives[i] || receives[j]) || !live[i].Overlaps(live[j]))
						continue;
					(Collider2D, Collider2D) pair = (live[i], live[j]);
					now.Add(pair);
					if (!contacts.Contains(pair))
						entered.Add(pair);
				}
			}
			contacts = now;
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}
	}

	public class Camera : Behaviour
	{
		static Camera _main;

		public float orthographicSize = 5f;
		public int pixelWidth = 1280;
		public int pixelHeight = 720;

		public static Camera main
		{
			get
			{
				// Takes the first active Camera found, where Unity looks for the camera tagged
				// MainCamera.
				if (_main == null || !_main.go.activeInHierarchy)
					_main = (Camera)Object.FindObjectOfType(typeof(Camera));
				return _main;
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / pixelHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (screen.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (screen.y - pixelHeight / 2f) * UnitsPerPixel, c.z + screen.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 c = transform.position;
			return new Vector3((world.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (world.y - c.y) / UnitsPerPixel + pixelHeight / 2f, world.z - c.z);
		}
	}
}
