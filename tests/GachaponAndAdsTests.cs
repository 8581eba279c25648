/*
 * Drives the coin draw page and the game-over buttons through scripted input, then checks coins,
 * owned characters, saved prefs, spawned objects and the calls recorded by the analytics,
 * achievement and review stubs. Each draw test first writes prefs with Save and ends a run with
 * the GameOver script, so the game-over page is up before the draw page is opened. A draw costs
 * 1000 coins: 2500 becomes 1500 and then 500, and 999 draws nothing.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class GachaponAndAdsTests : GameTest {

	/// <summary>
	/// Presses and releases to start a run, then puts the player collider into the Dead Line
	/// trigger to end it. The final two-second wait leaves the game-over page up for the next
	/// command.
	/// </summary>
	const string GameOver = "wait 0.2\npress\nwait 0.5\nrelease\nwait 0.6\ntrigger PlayerCollider \"Dead Line\"\nwait 2\n";

	/// <summary>
	/// Stores the owned list, makes its first name the current character and sets the coin count.
	/// At least one name is needed, because owned[0] is read.
	/// </summary>
	static void Save(int coins, params string[] owned) {
		PlayerPrefsX.SetStringArray("ownedCharacter", owned);
		PlayerPrefs.SetString("currentCharacterName", owned[0]);
		PlayerPrefs.SetInt("currentCoin", coins);
	}

	/// <summary>
	/// Counts every Gachapon event the analytics stub has recorded so far.
	/// </summary>
	static int Gachapons {
		get { return FlurryAnalytics.events.Count(e => e == "Gachapon"); }
	}

	[Fact]
	public void DrawSpendsCoinsForANewCharacterThenBuyAgainAndPlayWithIt() {
		Save(2500, "character_cat", "character_chicken", "character_duck", "character_pug");
		// Play Button on the game-over page opens the draw page, and Draw Button spends the coins.
		// Each 1.5-second wait lets the page open and the draw finish.
		Run("seed 3\n" + GameOver + "click \"Play Button\"\nwait 1.5\nclick \"Draw Button\"\nwait 1.5");
		string first = Master.CurrentGachaCharacter;
		Assert.True(Find("Gachapon Page").activeSelf);
		Assert.Equal(1500, Master.CurrentCoin);
		Assert.Equal(5, Master.ownedCharacter.Count);
		Assert.Contains(first, PlayerPrefsX.GetStringArray("ownedCharacter"));
		Assert.True(Find("Gacha Controller/" + first + "(Clone)").activeInHierarchy);
		Assert.True(Find("New").activeSelf);
		Assert.False(Find("Try Again").activeSelf);
		Assert.NotNull(GameObject.Find("Confetti(Clone)"));
		Assert.NotNull(GameObject.Find("Cheering Sound(Clone)"));
		// The analytics parameters are indexed in step with the events, so the parameters at the
		// last Gachapon index belong to this draw. A character that was not owned before reports
		// isOwned as "false".
		Assert.Equal("false", FlurryAnalytics.parameters[FlurryAnalytics.events.LastIndexOf("Gachapon")]["isOwned"]);
		// The fifth owned character reports both achievements, in this order.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_NEW_CHARACTER", "YOUR_ACHIEVEMENT_ID_5_CHARACTERS" }, PlayGameServices.achievements);
		Assert.True(Find("Buy Again Button").activeSelf);

		Run("click \"Buy Again Button\"\nwait 0.1");
		Assert.Null(GameObject.Find("Gacha Controller/" + first + "(Clone)"));
		Assert.False(Find("New").activeSelf);
		Assert.True(Find("Draw Button").activeSelf);
		// This time the draw is started by a tap at screen point 540,960 rather than by the
		// button.
		Run("wait 1.5\npress 540 960\nrelease\nwait 1.5");
		string second = Master.CurrentGachaCharacter;
		Assert.Equal(500, Master.CurrentCoin);
		Assert.Equal(2, Gachapons);
		// At 500 coins another draw can't be paid for, so the grey button takes the place of the
		// live one.
		Assert.False(Find("Buy Again Button").activeSelf);
		Assert.True(Find("Buy Again Grey").activeSelf);

		Run("click \"Gachapon Play Button\"\nwait 1.5");
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		Assert.Equal(second, Master.CurrentCharacterInUsed);
		Assert.Equal(500, Master.CurrentCoin);
		Assert.Contains(second, Master.ownedCharacter);
	}

	[Fact]
	public void ADuplicateDrawSpendsTheCoinsAndAddsNothingThenBackReloads() {
		// Owning every name in MainGameScene.Characters (30, per the count below) makes any draw a
		// duplicate.
		Save(1500, MainGameScene.Characters);
		Run(GameOver + "click \"Play Button\"\nwait 1.5\npress 540 960\nrelease\nwait 1.5");
		Assert.Equal(500, Master.CurrentCoin);
		Assert.Equal(30, Master.ownedCharacter.Count);
		Assert.True(Find("Try Again").activeSelf);
		Assert.False(Find("New").activeSelf);
		Assert.Null(GameObject.Find("Confetti(Clone)"));
		Assert.Empty(PlayGameServices.achievements);
		// There is only one draw here, so IndexOf finds the same event that LastIndexOf would.
		Assert.Equal("true", FlurryAnalytics.parameters[FlurryAnalytics.events.IndexOf("Gachapon")]["isOwned"]);

		Run("click \"Gachapon Back Button\"\nwait 1.5");
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		Assert.False(Find("Gachapon Page").activeSelf);
		Assert.Equal(500, Master.CurrentCoin);
		Assert.Equal(30, PlayerPrefsX.GetStringArray("ownedCharacter").Length);
	}

	[Fact]
	public void NothingIsDrawnUnder1000Coins() {
		Save(1000, "character_cat");
		Run(GameOver + "click \"Play Button\"\nwait 0.1");
		Assert.True(Find("Gachapon Page").activeSelf);
		// The coins are lowered after the page opens, so the tap below meets 999 coins, one short
		// of the price.
		Master.CurrentCoin = 999;
		Run("wait 1.5\npress 540 960\nrelease\nwait 1.5");
		Assert.Equal(999, Master.CurrentCoin);
		Assert.Equal(0, Gachapons);
		Assert.Single(Master.ownedCharacter);
		Assert.Null(Master.CurrentGachaCharacter);
		Transform spawn = Find("Gacha Controller").transform;
		// No child of the spawn point is a spawned character.
		Assert.DoesNotContain(Enumerable.Range(0, spawn.childCount), i => spawn.GetChild(i).name.EndsWith("(Clone)"));
		Assert.False(Find("Buy Again Button").activeSelf);
		Assert.True(Find("Buy Again Grey").activeSelf);
	}

	[Fact]
	public void RateOpensTheReviewPageAndAdsPayTheRewardAndItsStars() {
		Run(GameOver + "click \"Rate Button\"\nwait 0.2");
		Assert.Contains("Rating Clicked", FlurryAnalytics.events);
		Assert.Equal(1, EtceteraAndroid.reviewPagesOpened);

		Run("click \"Ads Button\"\nwait 0.2");
		int reward = Master.CurrentMatchCoin;
		Assert.InRange(reward, 300, 700);
		GameObject shown = Find("Ads Reward(Clone)");
		// Each number_ child holds one digit at index 7, just after the seven-character prefix.
		// Joining them in child order spells out the amount shown.
		string digits = string.Concat(Enumerable.Range(0, shown.transform.childCount).Select(i => shown.transform.GetChild(i).name)
			.Where(n => n.StartsWith("number_")).Select(n => n[7]));
		Assert.Equal(reward.ToString(), digits);
		// Three stars reach the collect point, and no object named Ads Star is left afterwards.
		Run("wait 0.5\ntrigger \"Ads Star\" \"Star Collect Point\"\ntrigger \"Ads Star\" \"Star Collect Point\"\ntrigger \"Ads Star\" \"Star Collect Point\"\nwait 0.1");
		Assert.Null(GameObject.Find("Ads Star"));
		Run("click \"Play Button\"\nwait 1.5");
		Assert.Equal(GameMaster.GamePlayStatus.MainMenu, Master.GameStatus);
		// The three stars add between 18 and 24 coins on top of the reward, and the total is
		// already saved to currentCoin when the main menu returns.
		Assert.InRange(Master.CurrentCoin, reward + 18, reward + 24);
		Assert.Equal(Master.CurrentCoin, PlayerPrefs.GetInt("currentCoin"));
	}
}
