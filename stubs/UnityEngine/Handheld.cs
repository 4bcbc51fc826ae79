// Stand-in for the Unity engine: Handheld (the full-screen movie is printed, not played).
namespace UnityEngine
{
	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Host.Print("movie " + path);
		}
	}

	public enum FullScreenMovieControlMode
	{
		Hidden = 3
	}

	public enum FullScreenMovieScalingMode
	{
		AspectFill = 2
	}
}
