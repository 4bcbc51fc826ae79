// Stand-in for the Unity engine: AsyncOperation (a scene load in progress; done when the host has loaded the scene).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;

		public bool isDone
		{
			get { return done; }
		}
	}
}
