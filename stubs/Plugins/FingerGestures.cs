// Stand-in for the FingerGestures plug-in: the host presses, moves and releases fingers; each frame the component sends finger messages to its own GameObject, as the plug-in's detectors do. One per scene.
using System.Collections.Generic;
using UnityEngine;

public enum FingerMotionPhase
{
	Started,
	Updated,
	Ended
}

public class Finger
{
	public int Index { get; private set; }

	internal Finger(int index)
	{
		Index = index;
	}
}

public class FingerDownEvent
{
	public Finger Finger { get; internal set; }
	public Vector2 Position { get; internal set; }
}

public class FingerUpEvent
{
	public Finger Finger { get; internal set; }
	public Vector2 Position { get; internal set; }
}

public class FingerMotionEvent
{
	public Finger Finger { get; internal set; }
	public Vector2 Position { get; internal set; }
	public FingerMotionPhase Phase { get; internal set; }
}

public class FingerGestures : MonoBehaviour
{
	// One finger as the host drives it, and what has been sent for it so far.
	private class FingerState
	{
		public Finger finger;
		public Vector2 position;        // where the host has put it
		public Vector2 pressPosition;
		public bool pressPending;       // pressed since the last frame
		public bool releasePending;     // released since the last frame
		public bool down;               // OnFingerDown sent, OnFingerUp not yet
		public Vector2 sentPosition;    // position at the last message
		public bool moving;             // a motion has started during this press
		public bool stationary;         // a stationary run has started
	}

	private static readonly Dictionary<int, FingerState> fingers = new Dictionary<int, FingerState>();

	// Host: finger touches the screen at screenPos (pixels, origin bottom-left).
	public static void Press(int finger, Vector2 screenPos)
	{
		FingerState state = StateOf(finger);
		state.position = screenPos;
		state.pressPosition = screenPos;
		state.pressPending = true;
		state.releasePending = false;
		UnityEngine.EventSystems.EventSystem.Press(finger, screenPos);
	}

	// Host: a pressed finger slides to screenPos.
	public static void MoveTo(int finger, Vector2 screenPos)
	{
		StateOf(finger).position = screenPos;
		UnityEngine.EventSystems.EventSystem.MoveTo(finger, screenPos);
	}

	// Host: the finger leaves the screen.
	public static void Release(int finger)
	{
		FingerState state = StateOf(finger);
		if (state.down || state.pressPending)
		{
			state.releasePending = true;
		}
		UnityEngine.EventSystems.EventSystem.Release(finger);
	}

	static FingerGestures()
	{
		Host.Resetting += Reset;
	}

	// A fresh world: no finger on the screen, nothing pending.
	private static void Reset()
	{
		fingers.Clear();
	}

	// A touch made before this scene's FingerGestures is not one for it, as the event system's Awake does.
	void Awake()
	{
		fingers.Clear();
	}

	void Update()
	{
		List<int> indices = new List<int>(fingers.Keys);
		indices.Sort();
		foreach (int index in indices)
		{
			UpdateFinger(fingers[index]);
		}
	}

	private void UpdateFinger(FingerState state)
	{
		if (state.pressPending)
		{
			state.pressPending = false;
			state.down = true;
			state.moving = false;
			state.stationary = false;
			state.sentPosition = state.pressPosition;
			Send("OnFingerDown", new FingerDownEvent { Finger = state.finger, Position = state.pressPosition });
			if (!state.releasePending)
			{
				return;
			}
		}
		else if (!state.down)
		{
			return;
		}

		if (state.position != state.sentPosition)
		{
			SendMotion(state, "OnFingerMove", state.moving ? FingerMotionPhase.Updated : FingerMotionPhase.Started);
			state.moving = true;
			state.stationary = false;
		}
		else if (!state.releasePending)
		{
			SendMotion(state, "OnFingerStationary", state.stationary ? FingerMotionPhase.Updated : FingerMotionPhase.Started);
			state.stationary = true;
		}

		if (state.releasePending)
		{
			state.releasePending = false;
			state.down = false;
			if (state.moving)
			{
				SendMotion(state, "OnFingerMove", FingerMotionPhase.Ended);
				state.moving = false;
			}
			Send("OnFingerUp", new FingerUpEvent { Finger = state.finger, Position = state.position });
		}
	}

	private void SendMotion(FingerState state, string message, FingerMotionPhase phase)
	{
		state.sentPosition = state.position;
		Send(message, new FingerMotionEvent { Finger = state.finger, Position = state.position, Phase = phase });
	}

	private void Send(string message, object evt)
	{
		gameObject.SendMessage(message, evt, SendMessageOptions.DontRequireReceiver);
	}

	private static FingerState StateOf(int finger)
	{
		FingerState state;
		if (!fingers.TryGetValue(finger, out state))
		{
			state = new FingerState { finger = new Finger(finger) };
			fingers[finger] = state;
		}
		return state;
	}
}
