// Stand-in for the Unity engine: Camera (orthographic, as every camera of this 2D book is; screen/world conversions; nothing is drawn).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		// The full screen is the camera's view: its height is twice orthographicSize world units.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2f - 1f;
			float ny = position.y / Screen.height * 2f - 1f;
			Quaternion rot = transform.rotation;
			Vector3 offset = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0f);
			return new Ray(transform.position + rot * offset, rot * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float x = local.x / (orthographicSize * aspect), y = local.y / orthographicSize;
			return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}
}
