// Stand-in for the Unity engine: Component (a part of a GameObject, with the GameObject's shortcuts).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;
		internal int serial;

		/// <summary>
		/// After the component is destroyed, this stub still returns its GameObject, unlike Unity,
		/// which throws MissingReferenceException.
		/// </summary>
		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public Renderer renderer
		{
			get { return owner.renderer; }
		}

		public Collider collider
		{
			get { return owner.collider; }
		}

		public Rigidbody rigidbody
		{
			get { return owner.rigidbody; }
		}

		public Camera camera
		{
			get { return owner.GetComponent<Camera>(); }
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
