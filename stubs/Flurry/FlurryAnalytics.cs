// Stand-in for the Flurry analytics SDK: records each logged event and prints it.
using System;
using System.Collections.Generic;

public static class FlurryAnalytics
{
    public static readonly List<string> loggedEvents = new List<string>();

    public static void LogEvent(string eventName, bool isTimed)
    {
        loggedEvents.Add(eventName);
        Console.WriteLine("Analytics event: " + eventName);
    }
}
