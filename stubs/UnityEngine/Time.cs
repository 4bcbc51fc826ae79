// Stand-in for the Unity engine: Time (frame times kept by the host's frame loop).
namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static float fixedAccumulator;
		internal static bool inFixedStep;

		/// <summary>
		/// This stays at frame time inside FixedUpdate, unlike Unity, which returns fixedTime
		/// there.
		/// </summary>
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float deltaTime
		{
			get { return inFixedStep ? fixedDeltaTime : frameDelta; }
		}

		internal static void BeginFrame(float unscaled)
		{
			realtimeSinceStartup += unscaled;
			frameDelta = unscaled * timeScale;
			time += frameDelta;
		}

		internal static void Reset()
		{
			frameDelta = 0f;
			fixedAccumulator = 0f;
			inFixedStep = false;
			time = 0f;
			realtimeSinceStartup = 0f;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}
