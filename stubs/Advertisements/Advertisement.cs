// Stand-in for the UnityEngine.Advertisements API: no ad network here; an ad "shown" is printed and reported watched to the end on the next frame.
using System;
namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions {
	public Action<ShowResult> resultCallback;
}

public static class Advertisement {
	public static int adsShown;
	public static bool isInitialized { get; private set; }

	internal static void ResetStub() { adsShown = 0; isInitialized = false; }

	public static void Initialize(string gameId) => Initialize(gameId, false);

	public static void Initialize(string gameId, bool testMode) {
		isInitialized = true;
		EngineHost.Print("[Ads] initialized for game " + gameId + (testMode ? " (test mode)" : ""));
	}

	/// <summary>
	/// Here any placement is ready once Initialize has run; the real service reports ready only
	/// after an ad has loaded.
	/// </summary>
	public static bool IsReady() => isInitialized;

	public static bool IsReady(string placementId) => isInitialized;

	public static void Show() => Show(null, null);

	public static void Show(string placementId) => Show(placementId, null);

	public static void Show(string placementId, ShowOptions options) {
		var callback = options?.resultCallback;
		if (!isInitialized) {
			EngineHost.Print("[Ads] show failed: not initialized");
			EngineHost.Post(() => callback?.Invoke(ShowResult.Failed));
			return;
		}
		adsShown++;
		EngineHost.Print("[Ads] showing an ad" + (placementId != null ? " (" + placementId + ")" : "") + ": watched to the end");
		EngineHost.Post(() => callback?.Invoke(ShowResult.Finished));
	}
}
