/*
 * Checks that a first launch stores default settings and one starter character in PlayerPrefs,
 * starts the analytics session, tries a silent Play Games sign-in and queries billing inventory,
 * and that coins and characters changed afterwards survive a reload of MainGame.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	[Fact]
	public void FirstRunSavesDefaultsAndAReloadKeepsThem() {
		Run("wait 0.1");
		Assert.Equal("16:9", Master.aspectRatio);
		Assert.Single(Master.ownedCharacter);
		Assert.Contains(Master.ownedCharacter[0], new[] { "character_chicken", "character_duck", "character_cat" });
		Assert.Equal(Master.ownedCharacter[0], Master.CurrentCharacterInUsed);
		Assert.Equal(new[] { Master.ownedCharacter[0] }, PlayerPrefsX.GetStringArray("ownedCharacter"));
		Assert.True(PlayerPrefs.HasKey("currentCoin"));
		// The -1 fallback tells a missing key apart from a stored 0.
		Assert.Equal(0, PlayerPrefs.GetInt("currentCoin", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("highestScore", -1));
		Assert.Equal("isOn", PlayerPrefs.GetString("soundIsOn"));
		Assert.Equal("isOn", PlayerPrefs.GetString("musicIsOn"));
		Assert.True(FlurryAnalytics.sessionStarted);
		Assert.Contains(EngineHost.Log, line => line.StartsWith("[PlayGames] silent sign-in"));
		Assert.Contains("queryInventorySucceededEvent: ", EngineHost.Log);

		Master.CurrentCoin = 250;
		Master.AddNewCharacterToList("character_pug");
		// Reloading the level must read back the saved values, not reset them to the defaults.
		EngineHost.LoadLevel("MainGame");
		Run("wait 0.1");
		Assert.Equal(250, Master.CurrentCoin);
		Assert.Equal(2, Master.ownedCharacter.Count);
		Assert.Contains("character_pug", Master.ownedCharacter);
	}
}
