using System;
using System.Globalization;
using System.Text.Json;
using Parse;
using UnityEngine;

// The start: does the engine's part. Builds the named scene (default MainScene), prints what the code logs, and runs the
// commands read from standard input, one a line, stepping frames at Application.targetFrameRate:
//   wait <seconds>
//   tap <x> <y>                          screen pixels on the 2048x1536 screen, y up from the bottom
//   tap <object name>                    at the screen point of that object's collider
//   drag <x1> <y1> <x2> <y2> [seconds]   (default 0.3 s)
//   hold <x> <y> <seconds>
//   tilt <x> <y> <z>                     the device's tilt (Input.acceleration)
//   key <KeyCode name>                   the device's key, e.g. key Escape (the back key)
//   push <json>                          the Parse server sends a push with this payload, e.g. push {"alert":"Merry Christmas"}
// A point off the screen is not pressed: an error is printed.
// Blank lines and lines starting with # are skipped; each command is echoed as "> command".
public static class Runner
{
	const int Finger = 0;

	public static void Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "MainScene";
		Host.Output = Console.WriteLine;
		Scenes.RegisterAll();
		Host.LoadScene(scene);

		string line;
		while ((line = Console.ReadLine()) != null && !Host.Quit)
		{
			RunCommand(line);
		}
	}

	public static void RunCommand(string line)
	{
		string command = line.Trim();
		if (command.Length == 0 || command.StartsWith("#"))
		{
			return;
		}
		Host.Print("> " + command);

		string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = new float[words.Length - 1];
		bool allNumbers = words.Length > 1;
		for (int i = 1; i < words.Length; i++)
		{
			allNumbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1]);
		}

		switch (words[0])
		{
			case "wait":
				if (allNumbers && numbers.Length == 1)
				{
					Host.Run(numbers[0]);
					return;
				}
				break;
			case "tap":
				if (allNumbers && numbers.Length == 2)
				{
					Vector2 point = new Vector2(numbers[0], numbers[1]);
					if (OnScreen(point)) Tap(point);
					return;
				}
				if (words.Length > 1)
				{
					string name = command.Substring(3).Trim();
					Vector2? point = Kit.ScreenPointOf(name);
					if (point == null)
					{
						Host.Print("error: no object named " + name);
						return;
					}
					if (!OnScreen(point.Value)) return;
					Host.Print("touch " + name + " at " + Pixels(point.Value));
					Tap(point.Value);
					return;
				}
				break;
			case "drag":
				if (allNumbers && (numbers.Length == 4 || numbers.Length == 5))
				{
					Vector2 from = new Vector2(numbers[0], numbers[1]), to = new Vector2(numbers[2], numbers[3]);
					if (OnScreen(from, to)) Drag(from, to, numbers.Length == 5 ? numbers[4] : 0.3f);
					return;
				}
				break;
			case "hold":
				if (allNumbers && numbers.Length == 3)
				{
					Vector2 point = new Vector2(numbers[0], numbers[1]);
					if (OnScreen(point)) Hold(point, numbers[2]);
					return;
				}
				break;
			case "key":
				KeyCode key;
				if (words.Length == 2 && Enum.TryParse(words[1], out key))
				{
					Host.PressKey(key);
					Host.Step();
					return;
				}
				break;
			case "push":
				if (words.Length > 1)
				{
					try
					{
						ParsePush.Receive(command.Substring(4).Trim());
					}
					catch (JsonException e)
					{
						Host.Print("error: the payload is not a JSON object: " + e.Message);
					}
					return;
				}
				break;
			case "tilt":
				if (allNumbers && numbers.Length == 3)
				{
					Input.acceleration = new Vector3(numbers[0], numbers[1], numbers[2]);
					return;
				}
				break;
		}
		Host.Print("error: unknown command: " + command);
	}

	// A finger can only press the screen.
	static bool OnScreen(params Vector2[] points)
	{
		foreach (Vector2 point in points)
		{
			if (!Kit.OnScreen(point))
			{
				Host.Print("error: " + Pixels(point) + " is off the screen");
				return false;
			}
		}
		return true;
	}

	// press, a couple of frames, release
	public static void Tap(Vector2 point)
	{
		FingerGestures.Press(Finger, point);
		Host.Step();
		Host.Step();
		FingerGestures.Release(Finger);
		Host.Step();
	}

	// press, move a step each frame for the given seconds, release
	public static void Drag(Vector2 from, Vector2 to, float seconds)
	{
		int frames = Math.Max(1, (int)Math.Round(seconds * FrameRate()));
		FingerGestures.Press(Finger, from);
		Host.Step();
		for (int i = 1; i <= frames; i++)
		{
			FingerGestures.MoveTo(Finger, Vector2.Lerp(from, to, (float)i / frames));
			Host.Step();
		}
		FingerGestures.Release(Finger);
		Host.Step();
	}

	public static void Hold(Vector2 point, float seconds)
	{
		FingerGestures.Press(Finger, point);
		Host.Step();
		Host.Run(seconds);
		FingerGestures.Release(Finger);
		Host.Step();
	}

	static int FrameRate()
	{
		return Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
	}

	static string Pixels(Vector2 point)
	{
		return Math.Round(point.x).ToString(CultureInfo.InvariantCulture) + " " + Math.Round(point.y).ToString(CultureInfo.InvariantCulture);
	}
}
