// Stand-in for the Unity engine: GameObject (components, activation, messages; no rendering).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool keepOnLoad;
		internal bool isPrefab;
		internal int serial;
		Transform transformComponent;

		/// <summary>
		/// A plain field with no range check, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			World.Register(this);
			transformComponent = (Transform)AddComponent(typeof(Transform));
		}

		public Transform transform
		{
			get { return transformComponent; }
		}

		public bool activeSelf
		{
			get { return activeFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!activeFlag || isPrefab) return false;
				Transform p = transformComponent.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			activeFlag = value;
			World.SyncHierarchy(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = World.CreateComponent(type);
			Attach(c);
			World.Sync(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			World.Register(c);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		internal Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			List<Component> list = new List<Component>();
			Collect(type, true, false, list);
			return list.Count > 0 ? list[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(typeof(T), true, includeInactive, list);
			return list.ToArray();
		}

		internal void Collect<T>(Type type, bool children, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) list.Add((T)(object)c);
			}
			if (!children) return;
			foreach (Transform child in transformComponent.children)
			{
				if (!child.destroyed) child.gameObject.Collect(type, true, includeInactive, list);
			}
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only. Unity reads a name containing '/' as a path through
			// the hierarchy.
			foreach (GameObject go in World.objects)
			{
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			World.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			World.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			World.SendMessage(this, methodName, value, true, options);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}
	}
}
