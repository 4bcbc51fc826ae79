// Stand-in for the Flurry analytics SDK, the service behind the project's FlurryWrapper: a plain local service that prints and keeps the events, never any network.
using System.Collections.Generic;
using UnityEngine;

public static class Flurry
{
	// Every event logged since the last Reset, in order (host/tests).
	public static readonly List<string> Events = new List<string>();

	static Flurry()
	{
		Host.Resetting += Reset;
	}

	public static void StartSession()
	{
		Host.Print("analytics session start");
	}

	public static void LogEvent(string eventName)
	{
		Events.Add(eventName);
		Host.Print("analytics " + eventName);
	}

	// A fresh world: no events.
	private static void Reset()
	{
		Events.Clear();
	}
}
