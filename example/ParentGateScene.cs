using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The scene "ParentGate": the gate's data (kept from the scene that sent here, or made as the menu's More Apps fills it),
// the event system, the gate with its key manager and six coloured, numbered keys, the keyhole with its lock (drawn over
// the keys, so that a key dragged onto it drops there), the question text, a quit button; a camera over them.
// "CrossSale", where the gate lets through, is a blank scene here.
public static partial class Scenes
{
	public static void BuildParentGate()
	{
		Kit.BeginScene();
		if (GameObject.Find("ParentGateData") == null)
		{
			GateData data = Kit.Add<GateData>(Kit.Make("ParentGateData", null, 0f, 0f));
			data.currentSuccessScene = "CrossSale";
			data.currentFailScene = "MainScene";
			data.currentSuccessURL = string.Empty;
		}

		int ui = Kit.Layer("UI", 5);
		Kit.MakeCamera("Main Camera", null, 0f, 0f, -10f, ~0);
		Kit.Add<EventSystem>(Kit.Make("EventSystem", null, 0f, 0f));

		GameObject gate = Kit.Make("ParentGate", null, 0f, 0f);
		gate.layer = ui;
		Kit.Add<AudioSource>(gate);
		Kit.Add<ParentGate>(gate);

		GameObject question = Kit.Make("Question", gate, 0f, 550f);
		Kit.Add<ShownText>(question).text = Kit.Add<Text>(question);

		GameObject keyHole = Kit.Make("KeyHole", gate, 0f, 150f, -1f);
		Kit.Add<Image>(keyHole);
		Kit.Box(keyHole, 200f, 300f);
		Kit.Add<Lock>(keyHole);

		KeyManager keyManager = Kit.Add<KeyManager>(Kit.Make("KeyManager", gate, 0f, 0f));
		keyManager.keys = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject key = Kit.Make("Key " + (i + 1), keyManager.gameObject, -750f + i * 300f, -400f);
			Kit.Add<Image>(key);
			Kit.Box(key, 200f, 300f);
			Kit.Add<Key>(key);
			Kit.Add<Animator>(key);
			keyManager.keys[i] = key;
		}

		GameObject quit = Kit.Make("Quit", gate, 900f, 650f);
		Kit.Add<Image>(quit);
		Kit.Box(quit, 150f, 150f);
		Kit.Add<Button>(quit).onClick.AddListener(keyManager.OnQuit);
	}

	public static void BuildCrossSale()
	{
		Kit.BeginScene();
	}
}

// The host's screen for a UI text: prints it when it changes ("text <object>: <text>").
public class ShownText : MonoBehaviour
{
	public Text text;
	string shown = "";

	void LateUpdate()
	{
		if (text.text != shown)
		{
			shown = text.text;
			Host.Print("text " + name + ": " + shown.Replace("\n", " "));
		}
	}
}
