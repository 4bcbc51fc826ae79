// Stand-in for the Unity engine: Ray and RaycastHit.
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 originValue;
		Vector3 directionValue;

		public Ray(Vector3 origin, Vector3 direction)
		{
			originValue = origin;
			directionValue = direction.normalized;
		}

		public Vector3 origin
		{
			get { return originValue; }
			set { originValue = value; }
		}

		public Vector3 direction
		{
			get { return directionValue; }
			set { directionValue = value.normalized; }
		}
	}

	public struct RaycastHit
	{
		/// <summary>
		/// Unlike Unity's, these two are not public here.
		/// </summary>
		internal float distance;
		internal Collider collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}
}
