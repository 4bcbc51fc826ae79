// Stand-in for the Unity engine: Collider, BoxCollider, Collision2D (boxes for raycasts; no contacts are simulated).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision2D
	{
	}
}
