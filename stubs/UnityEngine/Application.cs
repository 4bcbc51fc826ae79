// Stand-in for the Unity engine: Application (scene loads go to the host; URLs and quitting are printed).
namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;

		public static bool isPlaying
		{
			get { return true; }
		}

		public static void LoadLevel(string name)
		{
			Host.Print("scene load " + name);
			Host.pendingLoad = name;
			Host.pendingOperation = null;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			Host.pendingOperation = new AsyncOperation();
			return Host.pendingOperation;
		}

		public static void OpenURL(string url)
		{
			Host.Print("url " + url);
		}

		public static void Quit()
		{
			Host.Print("quit");
			Host.Quit = true;
		}
	}
}
