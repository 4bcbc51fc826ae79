// Stand-in for the Unity engine: AudioSource and AudioClip (held by scripts; nothing is played).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}
}
