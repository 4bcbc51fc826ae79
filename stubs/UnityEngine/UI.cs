// Stand-in for the Unity engine's UI: Image and Text (state kept, nothing drawn).
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
