// Stand-in for Unity's Component, Behaviour, MonoBehaviour (messages found by name, coroutines,
// Invoke) and Transform (parents, children, local and world placement).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		internal virtual Component CloneFor(GameObject target)
		{
			// Copies every field, private ones too, and keeps references as they were, unlike
			// Unity's Instantiate, which copies serialized fields and points references within the
			// cloned hierarchy at the new copies.
			Component c = (Component)MemberwiseClone();
			c.go = target;
			c.destroyed = false;
			c.OnCloned();
			target.components.Add(c);
			Engine.Register(c);
			return c;
		}

		internal virtual void OnCloned()
		{
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (value == _enabled)
					return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && go.activeInHierarchy)
					mb.SetLive(value);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal object waitFor;
		internal float resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool live;
		Action _update;

		static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName))
				methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			byName[name] = found;
			return found;
		}

		internal bool Has(string name)
		{
			return Method(GetType(), name) != null;
		}

		/// <summary>
		/// Calls a message by name, as Unity does; an exception is logged and the frame goes on.
		/// </summary>
		internal void Send(string name, object value = null)
		{
			MethodInfo m = Method(GetType(), name);
			if (m == null)
				return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Engine.LogException(GetType().Name + "." + name, e.InnerException);
			}
		}

		internal void CallUpdate()
		{
			if (_update == null)
			{
				MethodInfo m = Method(GetType(), "Update");
				_update = m == null ? () => { } : (Action)Delegate.CreateDelegate(typeof(Action), this, m);
			}
			try
			{
				_update();
			}
			catch (Exception e)
			{
				Engine.LogException(GetType().Name + ".Update", e);
			}
		}

		internal void SetLive(bool value)
		{
			if (live == value)
				return;
			live = value;
			Send(value ? "OnEnable" : "OnDisable");
		}

		internal override void OnCloned()
		{
			awoken = started = live = false;
			_update = null;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = this;
			co.routines.Push(routine);
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, order = Engine.invokeOrder++ });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.owner == (object)this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (!ReferenceEquals(_parent, null))
				_parent.children.Remove(this);
			_parent = p;
			if (!ReferenceEquals(p, null))
				p.children.Add(this);
			// Only position and rotation are kept; localScale is left as it was, unlike Unity,
			// which also adjusts it to keep the world scale.
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 lossyScale
		{
			get { return ReferenceEquals(_parent, null) ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(_parent, null) ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = ReferenceEquals(_parent, null) ? value : Inverse(_parent.rotation) * value; }
		}

		public Vector3 position
		{
			get
			{
				if (ReferenceEquals(_parent, null))
					return localPosition;
				return _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
			}
			set
			{
				if (ReferenceEquals(_parent, null))
				{
					localPosition = value;
					return;
				}
				Vector3 s = _parent.lossyScale;
				Vector3 local = Inverse(_parent.rotation) * (value - _parent.position);
				localPosition = new Vector3(Divide(local.x, s.x), Divide(local.y, s.y), Divide(local.z, s.z));
			}
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
