// Stand-in for the Unity engine: Rigidbody and ForceMode (moved by velocity in the fixed step, held by its hinge joint; no contacts).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		const float AngularDrag = 0.05f;

		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		/// <summary>
		/// Mass is fixed at 1 here, while Unity's Rigidbody.mass is a settable property.
		/// </summary>
		internal const float mass = 1f;

		Vector3 force;
		Vector3 torque;

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: this.force += force; break;
				case ForceMode.Acceleration: this.force += force * mass; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			this.force += force;
			torque += Vector3.Cross(position - transform.position, force);
		}

		// Moments of inertia of a solid box of the collider's world size (a unit box without a collider).
		internal Vector3 Inertia()
		{
			BoxCollider box = GetComponent<BoxCollider>();
			Vector3 s = box != null ? Vector3.Scale(box.size, transform.lossyScale) : Vector3.one;
			float k = mass / 12f;
			return new Vector3(k * (s.y * s.y + s.z * s.z), k * (s.x * s.x + s.z * s.z), k * (s.x * s.x + s.y * s.y));
		}

		internal void Step(float dt)
		{
			if (isKinematic)
			{
				force = Vector3.zero;
				torque = Vector3.zero;
				return;
			}
			velocity += force / mass * dt;
			if (useGravity) velocity += Physics.gravity * dt;
			if (torque != Vector3.zero)
			{
				Vector3 inertia = Inertia();
				angularVelocity += new Vector3(Div(torque.x, inertia.x), Div(torque.y, inertia.y), Div(torque.z, inertia.z)) * dt;
			}
			force = Vector3.zero;
			torque = Vector3.zero;
			angularVelocity *= 1f - Mathf.Clamp01(AngularDrag * dt);
			HingeJoint joint = GetComponent<HingeJoint>();
			if (joint != null) joint.Hold(this);
			transform.position += velocity * dt;
			float speed = angularVelocity.magnitude;
			if (speed > 0f)
			{
				transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity / speed) * transform.rotation;
			}
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}
	}

	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}
}
