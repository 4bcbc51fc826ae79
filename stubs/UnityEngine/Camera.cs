// Stand-in for the Unity engine: Camera (orthographic, as every camera of this 2D book is; rays from screen points; nothing is drawn).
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
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		Nothing = 4
	}
}
