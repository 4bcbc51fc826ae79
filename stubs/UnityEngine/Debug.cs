// Stand-in for the Unity engine: Debug (log lines go to Host.Print; rays are not drawn).
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			Host.Print("error: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
		{
		}
	}
}
