/// <summary>
/// Hands the game's analytics events to the analytics SDK.
/// </summary>
public static class FlurryHandler
{
	public static void SendEvent (string eventName, bool timed = false)
	{
		FlurryAnalytics.LogEvent(eventName, timed);
	}
}
