using UnityEngine;

// The scene "Splash": the Splash script, which goes on to the storybook, and the Parse object.
public static partial class Scenes
{
	public static void BuildSplash()
	{
		Kit.BeginScene();
		Kit.MakeCamera("Main Camera", null, 0f, 0f, -10f, ~0);
		Kit.Add<Splash>(Kit.Make("Splash", null, 0f, 0f)).pauseIntro = 2f;

		// Parse: the app id and the push registration, kept for the whole run (DontDestroyOnLoad)
		GameObject parse = Kit.Make("Parse", null, 0f, 0f);
		Kit.Add<ParseSetAppId>(parse);
		Kit.Add<ParseUserRegister>(parse);
	}

	// Every scene the code can load, by the name Application.LoadLevel uses.
	public static void RegisterAll()
	{
		Host.RegisterScene("MainScene", BuildMainScene);
		Host.RegisterScene("ParentGate", BuildParentGate);
		Host.RegisterScene("Splash", BuildSplash);
		Host.RegisterScene("Ident", BuildIdent);
		Host.RegisterScene("CrossSale", BuildCrossSale);
		RegisterMiniScenes();
	}
}
