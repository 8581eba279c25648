// Stand-in for the FlurryAnalytics plug-in: records the session and the logged events in memory and prints them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Prime31;

public static class FlurryAnalytics {
	public static bool sessionStarted;
	public static List<string> events = new List<string>();
	public static List<Dictionary<string, string>> parameters = new List<Dictionary<string, string>>();

	internal static void ResetStub() { sessionStarted = false; events.Clear(); parameters.Clear(); }

	/// <summary>
	/// The key and crash flag are ignored and nothing is sent to Flurry, which the plug-in does.
	/// </summary>
	public static void startSession(string apiKey, bool enableCrashReporting) {
		EngineHost.Print("[Flurry] startSession" + (sessionStarted ? " (already running)" : ""));
		sessionStarted = true;
	}

	public static void logEvent(string eventName, bool isTimed) => logEvent(eventName, null, isTimed);

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed) {
		var p = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
		events.Add(eventName);
		FlurryAnalytics.parameters.Add(p);
		EngineHost.Print("[Flurry] logEvent " + eventName + (p.Count > 0 ? " {" + string.Join(", ", p.Select(kv => kv.Key + "=" + kv.Value)) + "}" : ""));
	}
}
