// Stand-in for the FacebookAndroid plug-in: a local session (the user logs in and grants what is asked); dialogs are printed and recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Prime31;

public enum FacebookSessionDefaultAudience { None, OnlyMe, Friends, Everyone }

public static class FacebookAndroid {
	public static List<Dictionary<string, string>> dialogs = new List<Dictionary<string, string>>();
	static bool sessionValid;
	static List<string> granted = new List<string>();

	internal static void ResetStub() { dialogs.Clear(); sessionValid = false; granted.Clear(); }

	public static void init(bool printDebug) => EngineHost.Print("[Facebook] init");

	public static bool isSessionValid() => sessionValid;

	public static void login() {
		EngineHost.Print("[Facebook] login: the user logs in (public_profile)");
		// Login succeeds on the next posted callback with public_profile and no login screen,
		// unlike the plug-in, which opens Facebook's login.
		EngineHost.Post(() => { sessionValid = true; if (!granted.Contains("public_profile")) granted.Add("public_profile"); FacebookManager.SessionOpened(); });
	}

	public static List<object> getSessionPermissions() => sessionValid ? granted.ToList<object>() : new List<object>();

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience) {
		if (!sessionValid) { EngineHost.Print("[Facebook] reauthorize failed: no open session"); return; }
		// Every asked permission is granted at once, with no dialog.
		foreach (var p in permissions) if (!granted.Contains(p)) granted.Add(p);
		EngineHost.Print($"[Facebook] permissions granted: {string.Join(", ", permissions)} (audience {defaultAudience})");
	}

	public static void showDialog(string dialogType, Dictionary<string, string> parameters) {
		var d = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
		EngineHost.Print($"[Facebook] dialog {dialogType} {{{string.Join(", ", d.Select(kv => kv.Key + "=" + kv.Value))}}}");
		d["dialog"] = dialogType;
		dialogs.Add(d);
	}
}

public static class FacebookManager {
	public static event Action sessionOpenedEvent;

	internal static void ResetStub() => sessionOpenedEvent = null;
	internal static void SessionOpened() => sessionOpenedEvent?.Invoke();
}
