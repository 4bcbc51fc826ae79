// Stand-in for the NGUI user-interface plug-in: UISprite, UILabel and NGUITools.AddChild; widgets keep their values, no rendering.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width;
}

public class UILabel : MonoBehaviour
{
	public string text;
	public int width;
}

public static class NGUITools
{
	// A copy of prefab under parent, with the prefab's local position, rotation and scale, on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			// NGUI resets these to zero, identity and one.
			t.localPosition = prefab.transform.localPosition;
			t.localRotation = prefab.transform.localRotation;
			t.localScale = prefab.transform.localScale;
			go.layer = parent.layer;
		}
		return go;
	}
}
