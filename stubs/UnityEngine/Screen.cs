// Stand-in for the Unity engine: Screen (pixel size; the host may set it).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 2048;
		public static int height { get; set; } = 1536;
	}
}
