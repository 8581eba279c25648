// Stand-in for the EtceteraAndroid plug-in: native alerts are printed and stay open until the host answers; review requests are counted.
using System;
using System.Linq;
using UnityEngine;
namespace Prime31;

public static class EtceteraAndroid {
	public static string[] openAlert;
	public static int reviewPrompts, reviewPagesOpened;

	internal static void ResetStub() { openAlert = null; reviewPrompts = reviewPagesOpened = 0; }

	public static void showAlert(string title, string message, string positiveButton) => Show(title, message, positiveButton);

	public static void showAlert(string title, string message, string positiveButton, string negativeButton) => Show(title, message, positiveButton, negativeButton);

	static void Show(params string[] alert) {
		openAlert = alert;
		EngineHost.Print($"[Etcetera] alert \"{alert[0]}\": {alert[1]} " + string.Join(" ", alert.Skip(2).Select(b => "[" + b + "]")));
	}

	public static bool answerAlert(string button) {
		if (openAlert == null || Array.IndexOf(openAlert, button, 2) < 0) return false;
		openAlert = null;
		EngineHost.Print("[Etcetera] alert answered: " + button);
		EngineHost.Post(() => EtceteraAndroidManager.AlertButtonClicked(button));
		return true;
	}

	/// <summary>
	/// All thresholds and the store flag are ignored and every call counts as a prompt; the plug-in
	/// waits for the launch and hour limits.
	/// </summary>
	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore) {
		reviewPrompts++;
		EngineHost.Print($"[Etcetera] review prompt \"{title}\": {message}");
	}

	public static void openReviewPageInPlayStore(bool isAmazonAppStore) {
		reviewPagesOpened++;
		EngineHost.Print("[Etcetera] opening the store review page");
	}
}

public static class EtceteraAndroidManager {
	public static event Action<string> alertButtonClickedEvent;

	internal static void ResetStub() => alertButtonClickedEvent = null;
	internal static void AlertButtonClicked(string button) => alertButtonClickedEvent?.Invoke(button);
}
