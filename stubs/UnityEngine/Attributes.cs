// Stand-in for the Unity engine: the attributes the scripts carry (markers only).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextAreaAttribute : Attribute
	{
		/// <summary>
		/// Both arguments are ignored here; Unity keeps them as minLines and maxLines.
		/// </summary>
		public TextAreaAttribute(int minLines, int maxLines)
		{
		}
	}
}
