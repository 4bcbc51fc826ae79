// Stand-in for the Unity engine: Animator (keeps its parameters; no animation is played).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}
	}
}
