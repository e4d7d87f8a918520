// Stand-ins for the Flurry analytics plug-in and the device's local notifications: no service and
// no device; they record and print what they are given.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAnalytics
{
    public static readonly List<string> events = new List<string>();

    public static void LogEvent(string eventName, Dictionary<string, string> parameters = null)
    {
        string line = eventName + (parameters == null ? string.Empty : " " + string.Join(" ", parameters.Select(pair => pair.Key + "=" + pair.Value)));
        events.Add(line);
        Engine.Print("analytics " + line);
    }
}

public static class LocalNotification
{
    public static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

    public static void SendNotification(int id, long delaySeconds, string title, string message)
    {
        scheduled[id] = title + ": " + message;
        Engine.Print("notification " + id + " scheduled in " + delaySeconds + " s: " + scheduled[id]);
    }

    public static void CancelNotification(int id)
    {
        scheduled.Remove(id);
        Engine.Print("notification " + id + " cancelled");
    }
}
