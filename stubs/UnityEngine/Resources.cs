// Stand-in for the Unity engine: Resources (finding loaded objects, inactive ones too).
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return World.Find(type, true);
		}
	}
}
