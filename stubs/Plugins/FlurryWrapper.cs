// Stand-in for Flurry analytics, reached through FlurryWrapper: plain; it prints and keeps the events.
// The printing (`analytics <event>`) and the list of events are the Flurry stand-in's (Flurry.Events): the wrapper names the events and hands them on.

public static class FlurryWrapper
{
	public static void StartSession()
	{
		Flurry.StartSession();
	}

	public static void LogEvent(string eventName)
	{
		Flurry.LogEvent(eventName);
	}

	// scenes count from 0 in the code, from 1 in the events (as the project's own events say "Scene 1: ...")
	public static void LogStartSceneEvent(int scene)
	{
		Flurry.LogEvent("Start Scene " + (scene + 1));
	}

	public static void LogEndSceneEvent(int scene)
	{
		Flurry.LogEvent("End Scene " + (scene + 1));
	}
}
