// Stand-in for the Unity engine: the host (not Unity API): registers and loads scenes, steps frames, collects printed lines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> Output;
		public static readonly List<string> Lines = new List<string>();

		// Raised at the end of Reset, so that stand-ins keeping static state can clear it.
		public static event Action Resetting;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingLoad;
		internal static AsyncOperation pendingOperation;

		public static string CurrentScene { get; private set; }

		public static bool Quit { get; internal set; }

		// May be called from a thread-pool thread (a continuation of a Task): lines are added under a lock.
		public static void Print(string line)
		{
			lock (Lines)
			{
				Lines.Add(line);
				if (Output != null) Output(line);
			}
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Print("error: scene " + name + " is not registered");
				return;
			}
			foreach (GameObject go in World.objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) World.DestroyNow(go);
			}
			World.ProcessDestroy();
			CurrentScene = name;
			World.deferAwake = true;
			try
			{
				build();
			}
			finally
			{
				World.deferAwake = false;
			}
			World.SyncAll();
		}

		// A GameObject standing for a prefab asset: its hierarchy gets no callbacks, is not found and not hit; Instantiate makes live copies.
		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		public static void Step()
		{
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				AsyncOperation operation = pendingOperation;
				pendingLoad = null;
				pendingOperation = null;
				LoadScene(name);
				if (operation != null) operation.done = true;
			}
			int rate = Application.targetFrameRate;
			World.Frame(1f / (rate <= 0 ? 30 : rate));
		}

		// The device's key goes down in the next frame.
		public static void PressKey(KeyCode key)
		{
			Input.keyDown = key;
			Input.keyDownFrame = World.frame + 1;
		}

		public static void Run(float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds;
			while (Time.realtimeSinceStartup < end - 0.0001f)
			{
				Step();
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in World.objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			World.Clear();
			pendingLoad = null;
			pendingOperation = null;
			CurrentScene = null;
			Quit = false;
			lock (Lines)
			{
				Lines.Clear();
			}
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Random.InitState(0);
			Application.targetFrameRate = -1;
			Screen.width = 2048;
			Screen.height = 1536;
			QualitySettings.masterTextureLimit = 0;
			Input.multiTouchEnabled = true;
			Input.acceleration = Vector3.zero;
			Input.keyDownFrame = -1;
			if (Resetting != null) Resetting();
		}
	}
}
