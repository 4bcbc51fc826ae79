// Stand-in for the Unity engine: HingeJoint (in the fixed step its body is turned about the anchor, on its own axis, the
// anchor held to where it was on the connected body or, with none, in the world).
namespace UnityEngine
{
	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis = new Vector3(1f, 0f, 0f);

		bool placed;
		Vector3 connectedAnchor;

		// After the body's velocities have taken its forces, before it moves.
		internal void Hold(Rigidbody body)
		{
			Vector3 at = transform.TransformPoint(anchor);
			if (!placed)
			{
				connectedAnchor = connectedBody != null ? connectedBody.transform.InverseTransformPoint(at) : at;
				placed = true;
			}
			Vector3 held = connectedBody != null ? connectedBody.transform.TransformPoint(connectedAnchor) : connectedAnchor;

			// Turned so that the anchor points from the body's centre at the held point, then put onto it.
			Vector3 n = transform.rotation * axis;
			Vector3 a = at - transform.position;
			Vector3 b = held - transform.position;
			float angle = (float)System.Math.Atan2(Vector3.Dot(n, Vector3.Cross(a, b)), Vector3.Dot(a, b)) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis(angle, n) * transform.rotation;
			transform.position += held - transform.TransformPoint(anchor);

			// Only turning about the axis through the held point, keeping the body's angular momentum about it.
			Vector3 r = transform.position - held;
			Vector3 across = r - n * Vector3.Dot(r, n);
			float inertia = Vector3.Dot(Vector3.Scale(body.Inertia(), axis), axis);
			float momentum = inertia * Vector3.Dot(body.angularVelocity, n) + Rigidbody.mass * Vector3.Dot(Vector3.Cross(r, body.velocity), n);
			body.angularVelocity = n * (momentum / (inertia + Rigidbody.mass * across.sqrMagnitude));
			body.velocity = Vector3.Cross(body.angularVelocity, r);
		}
	}
}
