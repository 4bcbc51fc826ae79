using UnityEngine;
using UnityEngine.UI;

// The scene "ParentGate": the gate's data (kept from the scene that sent here, or made), the gate with its key manager
// and six coloured, numbered keys, the keyhole with its lock, and the question text; a camera over them.
public static partial class Scenes
{
	public static void BuildParentGate()
	{
		Kit.BeginScene();
		if (GameObject.Find("ParentGateData") == null)
		{
			Kit.Add<GateData>(Kit.Make("ParentGateData", null, 0f, 0f));
		}

		int ui = Kit.Layer("UI", 5);
		Kit.MakeCamera("Main Camera", null, 0f, 0f, -10f, ~0);

		GameObject gate = Kit.Make("ParentGate", null, 0f, 0f);
		gate.layer = ui;
		Kit.Add<AudioSource>(gate);
		Kit.Add<ParentGate>(gate);

		GameObject question = Kit.Make("Question", gate, 0f, 550f);
		Kit.Add<Text>(question);

		GameObject keyHole = Kit.Make("KeyHole", gate, 0f, 150f);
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
	}
}
