/*
 * Drives the store, restore, leaderboard and Facebook share flows with scripted input, then checks
 * PlayerPrefs and the static fakes for billing, Play Games, Facebook, analytics and alerts. Most
 * tests first play to a game-over screen with the shared GameOver script and click buttons there.
 * Purchases fail until GoogleIAB.paymentsAllowed is set to true, so tests that need a paid
 * purchase set it first.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class StoreAndSocialTests : GameTest {

	/// <summary>
	/// Press and release to start a run, then push the player collider into "Dead Line". The
	/// 2-second wait lets the game-over screen appear before any button is clicked.
	/// </summary>
	const string GameOver = "wait 0.2\npress\nwait 0.5\nrelease\nwait 0.6\ntrigger PlayerCollider \"Dead Line\"\nwait 2\n";

	/// <summary>
	/// Counts the log lines that start with the purchase prefix for a product, which is the number
	/// of purchase requests that reached billing.
	/// </summary>
	static int Asked(string product) {
		return EngineHost.Log.Count(l => l.StartsWith("[Billing] purchase " + product));
	}

	[Fact]
	public void BuyingAnUnownedCharacterFailsUnpaidThenSucceedsWhenPaid() {
		Run("wait 0.2\nclick \"Character Button\"\nwait 0.5\ntrigger \"Focus Trigger\" 3\nwait 0.2");
		Material ironMan = Master.allCharacter[3].GetComponent<PlayerBlinkController>().characterMateriala[0].material;
		// An unowned character shows a grey material. After a paid purchase it turns white and the
		// Pick button replaces the Buy button.
		Assert.Equal(Color.grey, ironMan.color);
		Assert.True(Find("Buy Button").activeSelf);
		Run("click \"Buy Button\"\nwait 0.2");
		Assert.Equal(1, Asked("cubyjump.character.batteryboy"));
		Assert.Contains("AndroidPurchaseFailed: payment not completed: no payment service", EngineHost.Log);
		Assert.False(Master.Purchasing);
		Assert.DoesNotContain("character_IronMan", Master.ownedCharacter);

		// The same product is asked for a second time, so Asked must now return 2.
		GoogleIAB.paymentsAllowed = true;
		Run("click \"Buy Button\"\nwait 0.2");
		Assert.Equal(2, Asked("cubyjump.character.batteryboy"));
		Assert.False(Master.Purchasing);
		Assert.Contains("character_IronMan", PlayerPrefsX.GetStringArray("ownedCharacter"));
		Assert.Equal(Color.white, ironMan.color);
		Assert.True(Find("Pick Button").activeSelf);
		Assert.False(Find("Buy Button").activeSelf);
	}

	[Fact]
	public void RestoreBringsBackAPaidPurchaseAndSaysRestoreCompleted() {
		Run("wait 0.2");
		GoogleIAB.paymentsAllowed = true;
		GoogleIAB.purchaseProduct("cubyjump.character.kaeden");
		Run("wait 0.1");
		// Clears local ownership while the billing fake keeps the purchase, so only the Restore
		// button can bring character_pug back.
		Master.ResetCharacter();
		Assert.DoesNotContain("character_pug", Master.ownedCharacter);
		Run(GameOver + "click \"Setting Button\"\nwait 0.2\nclick \"Restore Button\"\nwait 0.2");
		Assert.Contains("character_pug", PlayerPrefsX.GetStringArray("ownedCharacter"));
		// openAlert holds the title, the message and the button label, and answering OK clears it
		// to null.
		Assert.Equal(new[] { "Restore Purchase", "Restore Completed", "OK" }, EtceteraAndroid.openAlert);
		Run("answer OK");
		Assert.Null(EtceteraAndroid.openAlert);
	}

	[Fact]
	public void NoSecondPurchaseWhilePendingAndEachProductMapsToItsCharacterBothWays() {
		Run("wait 0.2\nclick \"Character Button\"\nwait 0.5");
		GameObject pug = Find("13").transform.GetChild(0).gameObject;
		Master.PurchaseCharacter(pug);
		// The second call comes while the first is still pending (Purchasing is true), so billing
		// sees only one request.
		Master.PurchaseCharacter(pug);
		Assert.True(Master.Purchasing);
		Assert.Equal(1, Asked("cubyjump.character.kaeden"));
		Run("wait 0.1");
		Assert.False(Master.Purchasing);

		GoogleIAB.paymentsAllowed = true;
		HashSet<string> bought = new HashSet<string>(Master.ownedCharacter);
		// Each pass buys one more product, so i + 1 distinct products are owned. Resetting and
		// restoring must then rebuild exactly the set of characters bought so far. This checks the
		// character-to-product mapping on purchase and the product-to-character mapping on
		// restore.
		for (int i = 0; i < MainGameScene.Characters.Length; i++) {
			GameObject character = Find(i.ToString()).transform.GetChild(0).gameObject;
			Master.PurchaseCharacter(character);
			Run("wait 0.05");
			Assert.Equal(i + 1, GoogleIAB.owned.Distinct().Count());
			bought.Add(character.name);
			Master.ResetCharacter();
			Master.RestorePurchase();
			Run("wait 0.05");
			Assert.Equal(bought.OrderBy(n => n), Master.ownedCharacter.OrderBy(n => n));
		}
	}

	[Fact]
	public void LeaderboardSignsInThenShowsTheBoardWithTheRecord() {
		// The first click only signs in and must not open the leaderboard. The second click
		// reports the high score and shows the board, and both clicks count as analytics events.
		Run(GameOver + "click \"Leaderboard Button\"\nwait 0.2");
		Assert.Contains("[PlayGames] sign-in prompt: the user accepts", EngineHost.Log);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("[PlayGames] leaderboards"));
		Assert.True(PlayGameServices.isSignedIn());
		Run("click \"Leaderboard Button\"\nwait 0.2");
		Assert.Equal(2, FlurryAnalytics.events.Count(e => e == "Leaderboard Clicked"));
		Assert.True(Master.HighestScore > 0);
		Assert.Equal(Master.HighestScore, PlayGameServices.scores["LEADERBOARD_ID"]);
		Assert.Contains("[PlayGames] leaderboards: LEADERBOARD_ID best " + Master.HighestScore, EngineHost.Log);
	}

	[Fact]
	public void ScoreShareLogsInGetsPermissionsThenPostsTheScore() {
		// The first click logs in and asks for permission without posting anything. Only the
		// second click opens the stream.publish dialog with the score caption.
		Run(GameOver + "click \"Share Button\"\nwait 0.2");
		Assert.True(FacebookAndroid.isSessionValid());
		Assert.Contains("request permission", EngineHost.Log);
		Assert.Empty(FacebookAndroid.dialogs);
		Run("click \"Share Button\"\nwait 0.2");
		Dictionary<string, string> post = Assert.Single(FacebookAndroid.dialogs);
		Assert.Equal("stream.publish", post["dialog"]);
		Assert.EndsWith("gameover.jpg", post["picture"]);
		Assert.StartsWith("I got " + Master.CurrentScore + " points", post["caption"]);
	}

	[Fact]
	public void ALoginAloneGetsThePermissionsAndTheGachaponSharePostsTheDrawnCharacter() {
		// One owned character and 1000 coins make a gachapon draw possible. With the seed fixed at
		// 2, the draw is expected to give character_pug, whose share post uses the name Kaeden.
		PlayerPrefsX.SetStringArray("ownedCharacter", new[] { "character_cat" });
		PlayerPrefs.SetInt("currentCoin", 1000);
		Run("seed 2\n" + GameOver);
		FacebookAndroid.login();
		Run("wait 0.05");
		Assert.Equal(new object[] { "public_profile", "publish_actions", "email" }, FacebookAndroid.getSessionPermissions());
		Assert.Empty(FacebookAndroid.dialogs);

		Run("click \"Play Button\"\nwait 1.5\nclick \"Draw Button\"\nwait 1.5\nclick \"Gachapon Share Button\"\nwait 0.2");
		Dictionary<string, string> post = Assert.Single(FacebookAndroid.dialogs);
		Assert.Equal("character_pug", Master.CurrentGachaCharacter);
		Assert.Equal("stream.publish", post["dialog"]);
		Assert.Equal("Kaeden", post["name"]);
		Assert.EndsWith("kaeden.jpg", post["picture"]);
		Assert.Contains("Share Character Clicked", FlurryAnalytics.events);
	}
}
