// Stand-in for the Unity engine: Physics (raycasts against box colliders; rigidbodies moved in the fixed step).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			List<RaycastHit> hits = Cast(ray, distance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return Cast(ray, float.PositiveInfinity, DefaultRaycastLayers).ToArray();
		}

		/// <summary>
		/// Does nothing here. In Unity it stops collisions between the two layers.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
		}

		internal static void Step(float dt)
		{
			foreach (Component c in World.components.ToArray())
			{
				Rigidbody body = c as Rigidbody;
				if (body != null && !body.destroyed && body.gameObject.activeInHierarchy) body.Step(dt);
			}
		}

		static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Component c in World.components)
			{
				BoxCollider box = c as BoxCollider;
				if (box == null || box.destroyed || !box.enabled || !box.gameObject.activeInHierarchy) continue;
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float distance;
				if (HitBox(box, ray, out distance) && distance <= maxDistance)
				{
					RaycastHit hit = new RaycastHit();
					hit.collider = box;
					hit.distance = distance;
					hits.Add(hit);
				}
			}
			// Hits are sorted nearest first. Unity gives RaycastAll results in no set order.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		// Slab test in the box's rotated frame, with the box scaled by the transform's lossy scale.
		static bool HitBox(BoxCollider box, Ray ray, out float distance)
		{
			distance = 0f;
			Transform t = box.transform;
			Quaternion inverse = Quaternion.Inverse(t.rotation);
			Vector3 scale = t.lossyScale;
			Vector3 center = Vector3.Scale(box.center, scale);
			Vector3 origin = inverse * (ray.origin - t.position) - center;
			Vector3 direction = inverse * ray.direction;
			Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float h = Mathf.Abs(half[i]), o = origin[i], d = direction[i];
				if (d == 0f)
				{
					if (o < -h || o > h) return false;
					continue;
				}
				float t1 = (-h - o) / d, t2 = (h - o) / d;
				if (t1 > t2)
				{
					float swap = t1;
					t1 = t2;
					t2 = swap;
				}
				if (t1 > near) near = t1;
				if (t2 < far) far = t2;
				if (near > far) return false;
			}
			if (near < 0f) return false;
			distance = near;
			return true;
		}
	}
}
