using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The scene "Ident": the intro movie's script with the red texture it hides, and a full-screen skip button; a camera.
public static partial class Scenes
{
	public static void BuildIdent()
	{
		Kit.BeginScene();
		Kit.MakeCamera("Main Camera", null, 0f, 0f, -10f, ~0);
		Kit.Add<EventSystem>(Kit.Make("EventSystem", null, 0f, 0f));

		Ident ident = Kit.Add<Ident>(Kit.Make("Ident", null, 0f, 0f));
		ident.redTexture = Kit.Make("RedTexture", ident.gameObject, 0f, 0f);
		Kit.Add<Image>(ident.redTexture).color = Color.red;

		GameObject skip = Kit.Make("Skip", ident.gameObject, 0f, 0f);
		Kit.Box(skip, 2048f, 1536f);
		Kit.Add<Button>(skip).onClick.AddListener(ident.OnUserSkip);
	}
}
