// Stand-in for the Unity engine: Input (the device tilt is set by the host; touches come through the FingerGestures stand-in).
namespace UnityEngine
{
	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 acceleration { get; set; }
	}
}
