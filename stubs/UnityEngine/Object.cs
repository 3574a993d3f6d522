// Stand-in for Unity's Object and GameObject: names, instantiating prefabs, destroying, the
// destroyed-is-null comparisons, activation with its life-cycle messages, and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Every GameObject is kept in Engine.objects, a destroyed object compares equal to null,
	/// Instantiate copies a whole hierarchy and points copied fields at the copies by reflection,
	/// and activation sends life-cycle messages through Engine.
	/// </summary>
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null ? c.gameObject.name : _name;
			}
			set
			{
				Component c = this as Component;
				if (c != null)
					c.gameObject.name = value;
				else
					_name = value;
			}
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>
		/// Deep-copies a GameObject hierarchy with its components. Every field of the copies that
		/// refers into the original (objects, components, arrays of them) is pointed at the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> copies = new List<Component>();
			GameObject copy = Copy(source, null, map, copies);
			copy.name = source.name + "(Clone)";
			foreach (Component c in copies)
				Remap(c, map);
			if (Engine.loaded && copy.activeInHierarchy)
				Engine.Activate(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> copies)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go._activeSelf = source._activeSelf;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component clone = c.CloneFor(go);
				map[c] = clone;
				copies.Add(clone);
			}
			foreach (Transform child in source.transform)
				Copy(child.gameObject, go.transform, map, copies);
			return go;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					object mapped;
					if (value is Object && map.TryGetValue(value, out mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (value is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array array = (Array)((Array)value).Clone();
						bool changed = false;
						for (int i = 0; i < array.Length; i++)
						{
							object item = array.GetValue(i);
							if (item != null && map.TryGetValue(item, out mapped))
							{
								array.SetValue(mapped, i);
								changed = true;
							}
						}
						if (changed)
							f.SetValue(c, array);
					}
				}
			}
		}

		/// <summary>
		/// Destruction happens at once here: the object leaves its parent and its whole hierarchy
		/// is marked destroyed. Unity delays the actual destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				Engine.Deactivate(go);
				go.transform.SetParent(null, true);
				go.MarkDestroyed();
			}
			else
			{
				Component c = (Component)obj;
				Behaviour b = c as Behaviour;
				if (b != null && b.enabled)
					b.enabled = false;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		/// <summary>
		/// Empty body, unlike Unity, which keeps the target alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						return c;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool template;
		Transform _transform;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = _transform.parent;
				return _activeSelf && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// Only an exact name matches here, while Unity also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SetActive(bool value)
		{
			if (value == _activeSelf)
				return;
			bool wasActive = activeInHierarchy;
			if (!value && wasActive)
				Engine.Deactivate(this);
			_activeSelf = value;
			if (value && !wasActive && activeInHierarchy && Engine.loaded)
				Engine.Activate(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.go = this;
			components.Add(c);
			if (!template)
				Engine.Register(c);
			if (Engine.loaded && !template && activeInHierarchy)
				Engine.Wake(new List<Component> { c });
			return c;
		}

		/// <summary>
		/// Calls the named method on every behaviour of this object that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
					mb.Send(methodName, value);
			}
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in _transform)
				child.gameObject.MarkDestroyed();
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in _transform)
				foreach (GameObject go in child.gameObject.Hierarchy())
					yield return go;
		}
	}
}
