// Stand-in for the Flurry analytics SDK: prints each logged event.
using System;

public static class FlurryAnalytics
{
    public static void LogEvent(string eventName, bool isTimed)
    {
        Console.WriteLine("Analytics event: " + eventName);
    }
}
