// Stand-in for the Unity engine: Animator (parameters are not kept; no animation is played).
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void SetInteger(string name, int value)
		{
		}
	}
}
