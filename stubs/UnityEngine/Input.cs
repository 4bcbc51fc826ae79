// Stand-in for the Unity engine: Input (the device tilt and the keys are set by the host; touches come through the FingerGestures stand-in).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 acceleration { get; set; }

		/// <summary>
		/// Only one pressed key is kept per frame, unlike Unity, which reports each key pressed
		/// that frame.
		/// </summary>
		internal static KeyCode keyDown;
		internal static int keyDownFrame = -1;

		// True during the one frame in which the host pressed the key.
		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown && World.frame == keyDownFrame;
		}
	}
}
