// Stand-in for the Unity engine: QualitySettings (the texture limit is kept, nothing is drawn).
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int masterTextureLimit;
	}
}
