// Stand-in for the PlayGameServices plug-in: sign-in, best scores and achievements kept in memory and printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Prime31;

public static class PlayGameServices {
	public static Dictionary<string, long> scores = new Dictionary<string, long>();
	public static List<string> achievements = new List<string>();
	static bool signedIn;

	internal static void ResetStub() { scores.Clear(); achievements.Clear(); signedIn = false; }

	public static bool isSignedIn() => signedIn;

	/// <summary>
	/// The silent sign-in never finds an account, and authenticate always succeeds on the next
	/// posted callback.
	/// </summary>
	public static void attemptSilentAuthentication() => EngineHost.Print("[PlayGames] silent sign-in: no stored account found");

	public static void authenticate() {
		EngineHost.Print("[PlayGames] sign-in prompt: the user accepts");
		EngineHost.Post(() => { signedIn = true; EngineHost.Print("[PlayGames] signed in"); });
	}

	public static void submitScore(string leaderboardId, long score, string scoreTag) {
		// Only the best score per board is kept; the tag is dropped.
		if (!scores.TryGetValue(leaderboardId, out long best) || score > best) scores[leaderboardId] = best = score;
		EngineHost.Print($"[PlayGames] submitScore {leaderboardId} {score} (best {best})");
	}

	public static void showLeaderboards() {
		EngineHost.Print("[PlayGames] leaderboards: " + (scores.Count == 0 ? "no scores yet" : string.Join(", ", scores.Select(s => s.Key + " best " + s.Value))));
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) {
		bool isNew = !achievements.Contains(achievementId);
		if (isNew) achievements.Add(achievementId);
		EngineHost.Print("[PlayGames] achievement " + achievementId + (isNew ? " unlocked" : " already unlocked"));
	}
}
